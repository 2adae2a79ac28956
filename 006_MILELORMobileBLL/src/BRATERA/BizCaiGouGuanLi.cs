/*
 * Serves read queries over purchase documents (plans, purchase orders, purchase receipts and
 * purchase returns) and reprices uploaded order, receipt and return batches. Each Select...Master
 * or Select...Detail query method first requires a non-null param with softid -3. It then builds
 * one SQL string by appending literal filters passed through SqlSafe, logs that string, and runs
 * it with DbHelperSQL.QueryTable. Plan rows are turned into models by
 * JsonHelp.DataTableChangeList; order, receipt and return rows go through the matching
 * hand-written mapper before JSON serialization into Result.oResult. The three ...MasterAndDetail
 * methods walk each uploaded master and its lines, look up each item through BizGoods, call the
 * Pr_GetTransPrice procedure, and overwrite line price, line amount and the master total in place.
 * The instance field errorEr is written by each query method that finds no rows, so one instance
 * shares it across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data.Sql;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 采购管理业务类
    /// </summary>
    public class BizCaiGouGuanLi : ICaiGouGuanLi
    { 
        # region 采购订货单==========================================

        /// <summary>
        /// Set to SysExErr5001 by any query method whose query returns no rows, and read back right
        /// away to fill sErrCode. It is not reset between calls, so its value outside that moment
        /// does not describe the current call.
        /// </summary>
        private MILELOR.Mobile.Model.ErrorCode errorEr;

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted literal in the hand-built
        /// SQL; for example ab'c becomes ab''c. A null stays null, and AppendFormat then writes it
        /// as an empty string inside the quotes. Percent and underscore are left as they are, so in
        /// the LIKE filters below they still act as wildcards.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 采购计划单查询主表
        /// </summary>
        public override Result SelectJhMaster(PosOrderParam param)
        {
            // The DataTable created here is replaced by the query result; it only matters if the
            // query branch is never taken.
            Result result = new Result();
            DataTable dts = new DataTable();
            // Starts as false, so the early return for a bad param reports failure without any
            // further assignment.
            result.bResult = false;

            // Only a non-null param whose softid equals -3 is served. Any other value returns
            // bResult false with the message below, and no query is built or run.
            if (null != param && param.softid == -3)
            {   // 获取采购计划单主信息
                StringBuilder stb = new StringBuilder();
                // Reads plan headers from cg_t_plan_master limited to trans_no 'JH'. Every filter
                // after this one begins with AND, so the fixed WHERE clause has to stay first.
                stb.Append(" SELECT a.sheet_no,a.branch_no,a.deal_man,a.trans_no,a.oper_id,a.oper_Date,a.approve_flag,a.approve_man,a.other1,a.other2,a.other3,a.num1,a.num2,a.num3,a.cm_branch  ");
                stb.Append(" FROM cg_t_plan_master a ");
                stb.Append(" WHERE a.trans_no = 'JH'  ");

                // 审核标识
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // A NULL approve_flag in the table is compared as '0', so asking for '0' also
                    // returns headers whose flag was never set.
                    stb.AppendFormat("   AND ISNULL(a.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
                }

                if (!string.IsNullOrWhiteSpace(param.branchNo))
                { // 机构号
                    // Compares only the first two characters of branch_no with the whole branchNo,
                    // or with the literal '*'. For example, branch_no '8801' matches branchNo '88'
                    // but not branchNo '8801'. A header whose branch_no is '*' matches any branch
                    // filter.
                    stb.AppendFormat(" And left(a.branch_no,2) in ('{0}','*')", SqlSafe(param.branchNo));
                }

                // 单号前缀
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    // Matches anywhere in sheet_no, not only at the start; for example '123'
                    // matches 'JH0012345'.
                    stb.AppendFormat(" and a.sheet_no like '%{0}%'", SqlSafe(param.sheetNo));
                }

                // 操作工号
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    stb.AppendFormat(" and a.oper_id='{0}'", SqlSafe(param.oper_id));
                }

                // 时间范围
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    // Both bounds are inclusive and are passed as string literals, so the database
                    // does the date conversion. The end bound sits inside this block, so an
                    // endDate given without a beginDate is ignored.
                    stb.AppendFormat(" and a.[oper_date] >= '{0}'", SqlSafe(param.beginDate));

                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        stb.AppendFormat(" and a.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }

                // Logs the complete SQL, filter values included, at debug level before it runs.
                Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购计划单查询主表 参数sql： " + stb.ToString());
                dts = DbHelperSQL.QueryTable(stb.ToString());
                // Zero rows is not treated as a failure. bResult still ends true, oResult stays
                // unset, and sErrCode carries SysExErr5001 as a number string alongside the
                // message.
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Plan headers go through the generic DataTableChangeList conversion rather
                    // than a hand-written mapper like the other document types in this class.
                    List<Model.cg_t_plan_master> lists = JsonHelp.DataTableChangeList<cg_t_plan_master>(dts);
                    result.oResult = JsonHelp.ToString(lists);
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                // Reached on both the found and not-found paths, so true means only that the query
                // ran.
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }

        /// <summary>
        /// 采购计划单查询明细表
        /// </summary>
        public override Result SelectJhDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the header query; a bad param returns false without
            // touching the database.
            if (null != param && param.softid == -3)
            {
                StringBuilder stb = new StringBuilder();

                // When approve_flag is '1', the stored plan_qty is divided by unit_factor and cast
                // to four decimals; otherwise it is returned as stored. For example, plan_qty 24
                // with unit_factor 12 comes back as 2.0000 once approved. approve_flag is
                // unqualified here, so it must resolve to exactly one column among the joined
                // sources.
                stb.Append("SELECT a.flow_id,a.sheet_no,a.item_no, case approve_flag when '1' then cast((a.plan_qty/a.unit_factor) as numeric(18,4))  else a.plan_qty  end as plan_qty ,a.other1,a.num1,a.num2,a.num3,a.unit_no,a.unit_factor,a.barcode,");
                stb.Append("b.item_subno,b.item_name ");
                // The inner join to the master keeps only lines whose sheet belongs to a 'JH'
                // plan. view_item_info is joined in comma style with its condition in the WHERE,
                // so a line whose item_no has no row there is dropped.
                stb.Append(" FROM cg_t_plan_detail a inner join cg_t_plan_master t on t.trans_no = 'JH' and t.sheet_no=a.sheet_no, view_item_info b ");
                // sheetNo is not checked before use; a null sheetNo is written as an empty
                // literal.
                stb.AppendFormat(" WHERE a.item_no = b.item_no  and a.sheet_no = '{0}' ", SqlSafe(param.sheetNo));
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购计划单查询明细表 参数sql： " + stb.ToString());

                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Uses the same generic conversion as the plan header query, here into
                    // cg_t_plan_detail.
                    List<Model.cg_t_plan_detail> lists = JsonHelp.DataTableChangeList<cg_t_plan_detail>(dts);
                    result.oResult = JsonHelp.ToString(lists);
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        /// <summary>
        /// 采购订货单查询主表
        /// </summary>
        public override Result SelectPoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the plan queries.
            if (null != param && param.softid == -3)
            {   // 获取采购订货单主信息
                StringBuilder stb = new StringBuilder();
                // Selects the header columns that DataRowToPoModel reads by name; dropping or
                // renaming one here makes that mapper throw when it looks the column up.
                stb.Append(" SELECT sheet_no,branch_no,sup_no,total_amount,approve_flag,oper_id,oper_date,valid_date,t1.memo,approve_date,order_man,T1.order_status ");
                stb.Append(" FROM co_t_order_main  T1 ");
                // Lists only approved purchase orders (trans_no 'P'), with a NULL flag counted as
                // unapproved.
                stb.Append(" WHERE T1.trans_no = 'P' AND ISNULL(T1.approve_flag,'0')='1'  ");
                // Hides an order only when it has order_status '2' and there is also an 'A'
                // receipt whose voucher_no equals this sheet_no. An order with status '2' but no
                // such receipt still shows, and so does one with a receipt but a different status.
                stb.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'A' and T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                { // 供应商id
                    stb.AppendFormat(" and T1.sup_no='{0}'", SqlSafe(param.sup_no));
                }

                if (!string.IsNullOrWhiteSpace(param.branchNo))
                { // 机构id
                    string branchno = param.branchNo;
                    // Matches branch_no by prefix, unlike the two-character compare used for
                    // plans. For example, branchNo '88' matches both '88' and '8801'.
                    stb.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchno));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    // Matches the sheet number exactly, whereas the plan header query uses a
                    // substring match.
                    stb.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
                }

                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    stb.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
                }

                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    stb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));

                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        stb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购订货查询主表 参数sql： " + stb.ToString());
                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Rows are mapped by DataRowToPoModel and the resulting list is serialized as
                    // the JSON payload.
                    result.oResult = JsonHelp.ToString(DataRowToPoModel(dts));
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }
        //把DATATABLE 的值赋到model上

        public List<po_masterResult> DataRowToPoModel(DataTable dts)
        {
            // Builds one po_masterResult per row, in row order, and sets softid to -3 on each.
            // Columns are looked up by the names selected in SelectPoMaster, and a missing column
            // makes the DataRow indexer throw. Column names are renamed on the way in:
            // total_amount goes to sheet_amt, order_status to order_flag, order_man to deal_man
            // and memo to m_memo.
            List<po_masterResult> pos = new List<po_masterResult>();

            po_masterResult po = null;
            foreach (DataRow dr in dts.Rows)
            {
                po = new po_masterResult();

                // 新增企业ID
                po.softid = -3;
                po.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                po.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                po.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                po.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                po.sup_no = UtilityHandler.ToStringEx(dr["sup_no"]);

                // A DataRow value is DBNull rather than C# null, so the empty-string test after
                // ToStringEx is what decides whether the date is skipped. A skipped date keeps the
                // model's default. Non-empty text goes to DateTime.Parse, so it must be readable
                // under the current culture or the whole mapping throws.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    po.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    po.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                // order_status is exposed to callers as order_flag.
                po.order_flag = UtilityHandler.ToStringEx(dr["order_status"]);

                po.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                po.m_memo = UtilityHandler.ToStringEx(dr["memo"]);
                po.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);
                pos.Add(po);
            }
            return pos;
        }

        /// <summary>
        /// 采购订货单查询明细表
        /// </summary>
        public override Result SelectPoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the other queries.
            if (null != param && param.softid == -3)
            {
                StringBuilder stb = new StringBuilder();

                // The outer query prefixes 'S' to memo, which holds the resolved item code, so
                // item_id comes back as, for example, 'S123' for code 123.
                stb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
                stb.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.tax_rate   ");

                stb.Append(" from (");
                // When the matched unit row's memo is '基本单位', the line's resolved code is that
                // unit row's item_no; otherwise memo itself is taken as the code. That resolved
                // code is then joined to bi_t_item_info to fetch item_subno.
                stb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
                // On approved sheets, real_qty and order_qnty are divided by unit_factor and cast
                // to four decimals; for example, 36 with factor 6 gives 6.0000. Unapproved sheets
                // return the stored quantities.
                stb.Append(" unit_no,a.unit_factor,a.discount,in_price,case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,sub_amount,c.[valid_date],a.other1,a.barcode,");
                stb.Append(" case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as  order_qnty,a.source_price,a.tax_rate ");
                // A bi_t_item_unit row matches when either its item_no or its memo equals the
                // line's item and the factors agree. If more than one unit row matches, the order
                // line is returned more than once.
                stb.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
                // The order header is joined to supply valid_date and approve_flag. The sheet
                // filter sits inside the derived table, so only that sheet's lines reach the outer
                // item join.
                stb.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}'", SqlSafe(param.sheetNo));
                stb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购订货查询明细表 参数sql： " + stb.ToString());

                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Mapped by ToPoDetalModel before serialization.
                    result.oResult = JsonHelp.ToString(ToPoDetalModel(dts));
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        /// <summary>
        /// Builds one po_detailResult per detail row. unit_factor fills both max_pack and
        /// curr_pack, order_qnty fills sub_qty, real_qty fills so_qty, in_price fills real_prc,
        /// source_price fills org_prc and other1 fills m_memo. Each model gets softid -3, and the
        /// 'S'-prefixed memo becomes item_id.
        /// </summary>
        public List<po_detailResult> ToPoDetalModel(DataTable dts)
        {
            List<po_detailResult> pos = new List<po_detailResult>();

            po_detailResult po = null;
            foreach (DataRow dr in dts.Rows)
            {
                po = new po_detailResult();
                po.softid = -3;
                po.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);

                po.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);

                po.item_id = UtilityHandler.ToStringEx(dr["memo"]);

                // Read with DataRow.ToString instead of ToStringEx; DBNull.Value.ToString()
                // returns an empty string, so a NULL barcode also comes out empty.
                po.barcode = dr["barcode"].ToString();
                po.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);

                po.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                po.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);

                po.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);

                po.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);


                // 折扣率
                po.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);

                po.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);

                // Skips the parse when the column text is empty, leaving valid_date at its
                // default; any other text must parse, or the mapping throws.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    po.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }

                po.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]); ;

                po.m_memo = UtilityHandler.ToStringEx(dr["other1"]);

                po.so_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                po.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                po.tax_rate = UtilityHandler.ToDecimalEx(dr["tax_rate"]);
                pos.Add(po);
            }
            return pos;
        }

        # endregion = = = = = = = = = = = = = = = = = = = = = = = = = =


        # region 采购入库验收==========================================
        /// <summary>
        /// 采购入库验收查询主表
        /// </summary>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the other queries.
            if (null != param && param.softid == -3)
            {   // 获取采购入库验收单主信息
                StringBuilder stb = new StringBuilder();
                // The returned columns feed DataRowToPiModel by name; sup_name comes from the
                // supplier table joined below.
                stb.Append(" SELECT  sheet_no,voucher_no,branch_no,t1.supcust_no,inout_amount,total_amount,t1.approve_flag,oper_id,deal_man,oper_date,pay_date,t1.other1,t1.approve_date,b.sup_name   ");
                stb.Append(" FROM ic_t_inout_store_master T1,bi_t_supcust_info b ");
                // Lists approved 'A' receipts whose supcust_no has a bi_t_item supplier row
                // flagged 'S'; a receipt without such a supplier row is dropped by this comma
                // join.
                stb.Append(" WHERE T1.trans_no = 'A' AND ISNULL(T1.approve_flag,'0')='1'  and t1.supcust_no=b.supcust_no and b.supcust_flag='S' ");

                // Hides a receipt as soon as any 'F' return references it through voucher_no,
                // whatever that return's approval state. Unlike the order query, no status
                // condition is involved.
                stb.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'F' and T1.sheet_no=T5.voucher_no )");
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                { // 供应商id
                    stb.AppendFormat(" and T1.supcust_no='{0}'", SqlSafe(param.sup_no));
                }

                if (!string.IsNullOrWhiteSpace(param.branchNo))
                { // 机构id
                    string branchno = param.branchNo;
                    // Prefix match on branch_no, the same as for orders.
                    stb.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchno));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    stb.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
                }

                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    stb.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
                }

                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    stb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));

                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        stb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), " 采购入库查询主单 参数sql：" + stb.ToString());
                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Mapped by DataRowToPiModel before serialization.
                    result.oResult = JsonHelp.ToString(DataRowToPiModel(dts));
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        //把DATATABLE 的值赋到model上

        public List<pi_masterResult> DataRowToPiModel(DataTable dts)
        {
            // Builds one pi_masterResult per receipt row with softid -3. supcust_no goes to
            // sup_no, total_amount to sheet_amt and other1 to m_memo; inout_amount is selected but
            // not mapped. Each of the three dates is parsed only when its text is non-empty.
            List<pi_masterResult> list = new List<pi_masterResult>();

            pi_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pi_masterResult();

                // 新增企业ID
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.sup_no = UtilityHandler.ToStringEx(dr["supcust_no"]);
                model.sup_name = UtilityHandler.ToStringEx(dr["sup_name"]);

                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);

                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }

                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }

                // pay_date follows the same empty-text skip as the other two dates.
                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));
                }

                // voucher_no links the receipt back to the document it was raised from.
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);


                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 采购入库验收查询明细表
        /// </summary>
        public override Result SelectPiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the other queries.
            if (null != param && param.softid == -3)
            {
                StringBuilder stb = new StringBuilder();
                // The outer query builds item_id as 'S' plus the resolved item code, and reads
                // item_subno from the item join at the end.
                stb.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
                stb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
                // Both amounts are computed from the possibly divided sale_qnty. For example,
                // cost_price 2.5 times sale_qnty 4 gives cost_amt 10.0000, and source_price 3
                // gives org_amt 12.0000.
                stb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.tax ");
                stb.Append("from (");
                // memo is unqualified here, so it has to resolve to a single column among the
                // detail and unit tables. The '基本单位' rule is the same as in the order detail
                // query.
                stb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
                stb.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
                // Only in_qty is divided by unit_factor on approved sheets. ret_qnty is passed
                // through as stored, unlike in the return detail query, which divides both.
                stb.Append(" case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.tax ");
                // The inner join limits lines to sheets whose master has trans_no 'A', so a return
                // sheet number given here returns nothing.
                stb.Append(" FROM ic_t_inout_store_detail a  inner join ic_t_inout_store_master t on t.trans_no = 'A' and t.sheet_no=a.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
                stb.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
                stb.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购入库验收查询明细表 参数sql： " + stb.ToString());

                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Mapped by ToPiDetalModel before serialization.
                    result.oResult = JsonHelp.ToString(ToPiDetalModel(dts));
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }

        /// <summary>
        /// Builds one pi_detailResult per receipt line with softid -3. sale_qnty fills sub_qty,
        /// ret_qnty fills in_qty, valid_price fills real_prc and source_price fills org_prc. The
        /// computed cost_amt and org_amt columns are copied as they arrive, not recomputed here.
        /// </summary>
        public List<pi_detailResult> ToPiDetalModel(DataTable dts)
        {
            List<pi_detailResult> list = new List<pi_detailResult>();

            pi_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pi_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);

                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);

                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);

                // DBNull.Value.ToString() is empty, so a NULL barcode ends up as an empty string.
                model.barcode = dr["barcode"].ToString();
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);

                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);

                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);

                model.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);


                // 折扣率
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);

                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);

                // The date is parsed only for non-empty text; otherwise it keeps its default.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }

                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);

                // The model's in_qty field receives the query's ret_qnty, not the query's in_qty.
                model.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);


                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                // voucher_sheet_sort is the line number on the referenced voucher and is read as
                // an int.
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                model.tax = UtilityHandler.ToDecimalEx(dr["tax"]);
                list.Add(model);
            }
            return list;
        }

        # endregion = = = = = = = = = = = = = = = = = = = = = = = = = = =




        # region 采购退货==========================================
        /// <summary>
        /// 采购退货查询主表
        /// </summary>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the other queries.
            if (null != param && param.softid == -3)
            {   // 获取采购退货单主信息
                StringBuilder stb = new StringBuilder();
                // Unlike the receipt header query, there is no supplier join and no exclusion, and
                // other2 is selected as the memo source.
                stb.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date ");
                stb.Append(" FROM ic_t_inout_store_master T1 ");
                // Lists approved 'F' returns, with a NULL flag counted as unapproved.
                stb.Append(" WHERE  T1.trans_no = 'F'  AND ISNULL(T1.approve_flag,'0')='1' ");
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                { // 供应商id
                    stb.AppendFormat(" and T1.supcust_no='{0}'", SqlSafe(param.sup_no));
                }

                if (!string.IsNullOrWhiteSpace(param.branchNo))
                { // 机构id
                    string branchno = param.branchNo;
                    // Prefix match on branch_no, the same as for orders and receipts.
                    stb.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchno));
                }

                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    stb.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
                }

                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    stb.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
                }

                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    stb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));

                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        stb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                    }
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), " 客户退货查询主单 参数sql： " + stb.ToString());
                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Mapped by DataRowToRoModel before serialization.
                    result.oResult = JsonHelp.ToString(DataRowToRoModel(dts));
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        //把DATATABLE 的值赋到model上

        public List<ro_masterResult> DataRowToRoModel(DataTable dts)
        {
            // Builds one ro_masterResult per return row with softid -3. supcust_no goes to cust_no
            // rather than sup_no, and other2 becomes m_memo. The three dates follow the empty-text
            // skip used elsewhere.
            List<ro_masterResult> list = new List<ro_masterResult>();

            ro_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ro_masterResult();

                // 新增企业ID
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dr["supcust_no"]);

                model.deal_man = UtilityHandler.ToStringEx(dr["deal_man"]);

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

                // voucher_no carries the sheet this return references.
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["other2"]);


                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 采购退货查询明细表
        /// </summary>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;

            // Uses the same softid gate as the other queries.
            if (null != param && param.softid == -3)
            {
                StringBuilder stb = new StringBuilder();

                stb.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
                stb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
                // cost_amt and org_amt are the prices times the possibly divided sale_qnty, cast
                // to four decimals; for example, 1.25 times 8 gives 10.0000.
                stb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.tax  ");
                stb.Append("from (");
                stb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo  when '基本单位' then b.item_no else memo end as memo,");
                stb.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price,");
                // On approved sheets, both in_qty and ret_qnty are divided by unit_factor; for
                // example, ret_qnty 12 with factor 3 gives 4.0000.
                stb.Append("  case approve_flag when '1' then cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price, ");
                stb.Append(" case approve_flag when '1' then cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,sub_amount,a.tax ");
                // The inner join limits lines to sheets whose master has trans_no 'F'.
                stb.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'F' and t.sheet_no=a.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
                stb.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
                stb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizCaiGouGuanLi), "采购退货查询明细表 参数sql： " + stb.ToString());

                dts = DbHelperSQL.QueryTable(stb.ToString());
                if (null != dts && null != dts.Rows && dts.Rows.Count > 0)
                {
                    // Mapped by ToRoDetalModel before serialization.
                    result.oResult = JsonHelp.ToString(ToRoDetalModel(dts));
                }
                else
                {
                    errorEr = ErrorCode.SysExErr5001;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "数据正常返回，但查无此数据";
                }

                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        /// <summary>
        /// Builds one ro_detailResult per return line with softid -3, using the same
        /// column-to-field layout as the receipt mapper. ret_qnty goes to in_qty and sale_qnty to
        /// sub_qty.
        /// </summary>
        public List<ro_detailResult> ToRoDetalModel(DataTable dts)
        {
            List<ro_detailResult> list = new List<ro_detailResult>();

            ro_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ro_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);

                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);

                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);

                // A NULL barcode becomes an empty string through DBNull.Value.ToString().
                model.barcode = dr["barcode"].ToString();
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);

                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);

                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);

                model.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);


                // 折扣率
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);

                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);

                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }

                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);

                // The model's in_qty field receives the returned quantity column ret_qnty.
                model.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);


                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                model.tax = UtilityHandler.ToDecimalEx(dr["tax"]);
                list.Add(model);
            }
            return list;
        }

        # endregion = = = = = = = = = = = = = = = = = = = = = = = = = = =



        /// <summary>
        /// 采购订货05协议单传组合门店商品后算明细金额
        /// </summary>
        public override Result SelectPoMasterAndDetail(List<poUpdata> models)
        {
            // No failure flag is set here, so the early returns below rely on Result's own default
            // for bResult.
            Result result = new Result();

            SqlParameter[] parameters = null;

            decimal everyMasterSubAmt;
            string everyMasterBranch;
            bi_t_item_infoResult goodsItem;

            // A null models list throws. An empty list skips the loop and returns success with the
            // serialized empty list.
            foreach (poUpdata model in models)
            {
                // Stops at the first master that is missing or whose softid is not -3. Masters
                // already processed have been changed in place, but this error result carries no
                // oResult.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The running total restarts for every master, so each sheet_amt covers only its
                // own lines.
                everyMasterSubAmt = 0;
                everyMasterBranch = model.master.branch_no;

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);


                // A null detail collection throws. An empty one leaves the master's sheet_amt set
                // to 0.
                foreach (po_detail detail in model.detail)
                {

                    // Creates a new BizGoods for each line. A missing item, or one with a null
                    // item_subno, ends the whole call with an error, leaving the earlier lines
                    // already repriced.
                    goodsItem = new BizGoods().GetInfo(detail.item_id);
                    if (null == goodsItem || null == goodsItem.item_subno)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    // The parameters are rebuilt for each line and matched to Pr_GetTransPrice by
                    // name, with sizes capping each value: branch 4 characters, supplier 10, item
                    // 13.
                    parameters = new SqlParameter[] {
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30)       //单据类型
                       ,new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4)        //门店
                       ,new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10)   //供应商
                       ,new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13)         //货号
                       ,new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8)      //单位转换系数
                       ,new SqlParameter("@an_discount", SqlDbType.Decimal, 18)        //折扣率
                       ,new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)  
                   };   //采购组织

                    // Sends trans type 'po'. The branch and supplier come from the master, the
                    // item number from the looked-up goods rather than the uploaded item_id, and
                    // the factor from the line's max_pack. Discount is fixed at 1 and the last
                    // argument at '/1'.
                    parameters[0].Value = "po";
                    parameters[1].Value = everyMasterBranch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = goodsItem.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";

                    // Runs once per detail line, so a sheet of n lines costs n item lookups and n
                    // procedure calls.
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // Logs the uploaded price before it is replaced, so the log pairs with the
                    // value logged after the call.
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);

                    //  输入参数 ac_trans_type  varchar 20,单据类型 po
                    //           ac_branch_no   加盟商机构号 88
                    //           ac_supcust     货商编码 928000
                    //           ac_item_no   货号 1000058
                    //           an_unit_factor  95000008
                    //           an_discount    折扣率 1.0
                    //           ac_otherarg    采购组织 /1
                    //输出参数   an_org_prc
                    //           an_tax_rate
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];

                        // Column index 1 of the first row is taken as the price, so the
                        // procedure's first result set must keep that column order. If the table
                        // has no rows, the line is skipped. If the value is empty or not numeric,
                        // decimal.Parse throws, and the whole batch fails rather than this line
                        // alone.
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx( dt.Rows[0][1]));
                        // The line amount is the new price times the uploaded sub_qty. For
                        // example, price 3.50 and quantity 4 give 14.00, which is then added to
                        // the sheet total.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        everyMasterSubAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }

                // Replaces sheet_amt rather than adding to it, using only the lines that got a
                // price row. A line the procedure returned nothing for keeps its own sub_amt but
                // is left out. For example, repriced lines of 14.00 and 6.00 plus a skipped 5.00
                // line give 20.00.
                model.master.sheet_amt = everyMasterSubAmt;

            }

            // Serializes the same list that was passed in, now holding the recalculated prices and
            // totals.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;

            return result;
        }
        /// <summary>
        /// 采购入库验收05协议单传组合门店商品后算明细金额
        /// </summary>
        public override Result SelectPiMasterAndDetail(List<piUpdata> models)
        {
            Result result = new Result();

            SqlParameter[] parameters = null;

            decimal everyMasterSubAmt;
            string everyMasterBranch;
            bi_t_item_infoResult goodsItem;

            // Stops at the first master that fails the softid check; earlier masters keep their
            // in-place changes, and no oResult is returned.
            foreach (piUpdata model in models)
            {
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // The running total restarts for each receipt master.
                everyMasterSubAmt = 0;
                everyMasterBranch = model.master.branch_no;

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);


                foreach (pi_detail detail in model.detail)
                {

                    // An unknown item, or one without item_subno, aborts the whole batch with a
                    // receipt-specific message.
                    goodsItem = new BizGoods().GetInfo(detail.item_id);
                    if (null == goodsItem || null == goodsItem.item_subno)
                    {
                        result.errMsg = "采购入库验收单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[] {
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30)       //单据类型
                       ,new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4)        //门店
                       ,new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10)   //供应商
                       ,new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13)         //货号
                       ,new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8)      //单位转换系数
                       ,new SqlParameter("@an_discount", SqlDbType.Decimal, 18)        //折扣率
                       ,new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)  
                   };   //采购组织

                    // Sends trans type 'pi' with the same branch, supplier, item, factor, discount
                    // and last-argument rules as the order version.
                    parameters[0].Value = "pi";
                    parameters[1].Value = everyMasterBranch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = goodsItem.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";

                    // Runs one procedure call per receipt line.
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);

                    //  输入参数 ac_trans_type  varchar 20,单据类型 po
                    //           ac_branch_no   加盟商机构号 88
                    //           ac_supcust     货商编码 928000
                    //           ac_item_no   货号 1000058
                    //           an_unit_factor  95000008
                    //           an_discount    折扣率 1.0
                    //           ac_otherarg    采购组织 /1
                    //输出参数   an_org_prc
                    //           an_tax_rate
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Column 1 of the first row must hold the price. An empty result skips the
                        // line; a non-numeric value throws and aborts the batch.
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // Price times uploaded quantity; for example, 2.00 times 5 gives 10.00,
                        // which is added to the total.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        everyMasterSubAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }

                // Overwrites the receipt total with the sum of the repriced lines only; lines
                // without a price row do not count.
                model.master.sheet_amt = everyMasterSubAmt;

            }

            // Returns the mutated input list as JSON with a success flag.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;

            return result;
        }
        /// <summary>
        /// 采购退货05协议单传组合门店商品后算明细金额
        /// </summary>
        public override Result SelectRoMasterAndDetail(List<roUpdata> models)
        {
            Result result = new Result();

            SqlParameter[] parameters = null;

            decimal everyMasterSubAmt;
            string everyMasterBranch;
            bi_t_item_infoResult goodsItem;

            // Same control flow as the order and receipt versions, over return uploads.
            foreach (roUpdata model in models)
            {
                // The first bad master ends the call. Masters already handled remain modified, but
                // they are not returned.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                everyMasterSubAmt = 0;
                everyMasterBranch = model.master.branch_no;

                Log.WriteDebug(typeof(BizCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);


                foreach (ro_detail detail in model.detail)
                {

                    // An unknown item, or one without item_subno, aborts with a return-specific
                    // message.
                    goodsItem = new BizGoods().GetInfo(detail.item_id);
                    if (null == goodsItem || null == goodsItem.item_subno)
                    {
                        result.errMsg = "采购退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }

                    parameters = new SqlParameter[] {
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar, 30)       //单据类型
                       ,new SqlParameter("@ac_branch_no", SqlDbType.VarChar, 4)        //门店
                       ,new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar, 10)   //供应商
                       ,new SqlParameter("@ac_item_no", SqlDbType.VarChar, 13)         //货号
                       ,new SqlParameter("@an_unit_factor", SqlDbType.Decimal, 8)      //单位转换系数
                       ,new SqlParameter("@an_discount", SqlDbType.Decimal, 18)        //折扣率
                       ,new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)  
                   };   //采购组织

                    // Sends trans type 'ro'; all other arguments follow the same rules as the
                    // other two upload methods.
                    parameters[0].Value = "ro";
                    parameters[1].Value = everyMasterBranch;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = goodsItem.item_no;
                    parameters[4].Value = detail.max_pack;
                    parameters[5].Value = 1;
                    parameters[6].Value = "/1";

                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);

                    //  输入参数 ac_trans_type  varchar 20,单据类型 po
                    //           ac_branch_no   加盟商机构号 88
                    //           ac_supcust     货商编码 928000
                    //           ac_item_no   货号 1000058
                    //           an_unit_factor  95000008
                    //           an_discount    折扣率 1.0
                    //           ac_otherarg    采购组织 /1
                    //输出参数   an_org_prc
                    //           an_tax_rate
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Column 1 of the first row must hold the price. An empty result skips the
                        // line; a non-numeric value throws and aborts the batch.
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // The line amount is the new price times sub_qty; for example, 1.20 times
                        // 10 gives 12.00.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        everyMasterSubAmt += UtilityHandler.ToDecimalEx(detail.sub_amt);

                    }

                    Log.WriteDebug(typeof(BizCaiGouGuanLi), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }

                // Sets the return total to the sum of the repriced lines; lines with no price row
                // are excluded.
                model.master.sheet_amt = everyMasterSubAmt;

            }

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;

            return result;
        }

        #region 暂无接口
        //===========================================
        //==========以下接口无用

        /// <summary>
        ///统配采购计划单：主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanMaster(PosOrderParam param)
        {
            // Each method in this region throws NotImplementedException with the message '无此接口',
            // so a caller gets an exception instead of a Result.
            throw new NotImplementedException("无此接口");
        }
        /// <summary>
        ///统配采购计划单：明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPlanDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }


        /// <summary>
        /// 统配计划订货期间
        /// </summary>
        public override Result SelectDMperiods(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 定配单据通知：主表[已上锁的数据]
        /// 2015-04-08
        /// </summary>
        /// <param name="param"></param>
        public override Result SelectDMQZZMaster(PosOrderParam param)
        {
            // Throws instead of returning a Result, like the other methods in this region.
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 定配单据通知：明细表[已上锁的数据]
        /// 2015-04-08
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectDMQZZDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }
        /// <summary>
        /// 统配标准补差根据供应商ID查询[头部信息]
        /// 2015-02-10
        /// </summary>
        public override Result SelectTJBCBySup(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 统配标准补差查询:主表
        /// 2015-02-12
        /// </summary>
        public override Result SelectTJBCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 统配标准补差查询:明细表
        /// 2015-02-12
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTJBCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 采购合同商品序时簿查询(统配)
        /// 2015-02-12
        /// </summary>
        public override Result SelectPactItem(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 零售统配标准补差查询：主表[已弃用]
        /// 2015-04-17
        /// </summary>
        public override Result SelectLYTJBCMaster(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 零售统配标准补差查询：明细表[已弃用]
        /// 2015-04-17
        /// </summary>
        public override Result SelectLYTJBCDetail(PosOrderParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// 采购入库验收查询验收代码取范围明细表
        /// 2015-05-06
        /// </summary>
        public override Result SelectCGRKDetail(PosOrderParam param)
        {
            // Throws NotImplementedException like the rest of this region; no query is built.
            throw new NotImplementedException("无此接口");
        }
        # endregion
    }
}
