/*
 * Serves a mobile client's purchase paperwork in two ways: it queries master and detail rows of
 * purchase orders, purchase receipts and return sheets, and it re-prices uploaded lists of those
 * sheets. The six query methods reject any request whose softid is not -7. They then add a WHERE
 * clause for each filter field that has a value, after SqlValue has doubled its single quotes. The
 * SQL runs through DbHelperSQL.QueryTable, and the rows come back as JSON in Result.oResult. The
 * three price methods check that every line's item exists through BizGoods, ask the
 * Pr_GetTransPrice procedure for a price, recompute line amounts and the master total in place,
 * and return the whole list as JSON. Validation failures return before bResult is set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL;
using System.Data.SqlClient;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Each public method overrides a base member with the same signature and builds a new Result
    /// per call; the only state across calls is errorEr.
    /// </summary>
    public class BizAndroidCaiGouGuanLi : IAndroidCaiGouGuanLi
    {

        /// <summary>
        /// Every method that sets a code assigns this field and converts it to sErrCode on the next
        /// line, so its value is never used again in a later call.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// SQL 字符串值转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
            // becomes O''Neil. Null stays null, and AppendFormat writes a null argument as an
            // empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 采购订货查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable data = new DataTable();
            // Stays false until the very end, so the early validation return below reports
            // failure.
            result.bResult = false;
            // Only a softid of exactly -7 passes, and a null param is rejected as well; either
            // failure returns before any SQL is built.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // Every row gets the constant -7 as softid, and other2 is returned under the name
            // other1, so that column name is what the JSON carries.
            sb.Append(" SELECT -7 as softid,sheet_no,branch_no,sup_no,order_man,total_amount,approve_flag,oper_id,oper_date,valid_date,other2 as other1,approve_date,T1.order_status,T1.del_flag ");
            sb.Append(" FROM co_t_order_main T1 ");
            // Limits the rows to order sheets with trans_no 'P'; the filters below are only
            // appended when their field has a value.
            sb.Append(" WHERE T1.trans_no = 'P'  ");
            // ISNULL makes an approve_flag of NULL compare as '0', so asking for "0" returns both
            // '0' rows and rows with no flag.
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));            
            // A blank is_quote (null, empty or whitespace) hides orders with order_status '2' that
            // a store master row already names as its voucher_no; any non-blank value turns this
            // off, and the value itself is never read.
            if (string.IsNullOrWhiteSpace(param.is_quote))
                sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");
            if (!string.IsNullOrWhiteSpace(param.sup_no))
                sb.AppendFormat(" and T1.sup_no='{0}'", SqlValue(param.sup_no));
            // Branch is matched as a prefix, so "01" selects branch "01" and also "011" or "0102".
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                String bNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(bNo));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            // beginDate and endDate are checked with IsNullOrEmpty, so a whitespace-only value is
            // still appended. endDate is only applied inside this block, so an end date sent
            // without a begin date is ignored.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            // Logs the complete SQL text, with the filter values embedded, before running it.
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购订货查询主表 参数sql： " + sb.ToString());
            data = DbHelperSQL.QueryTable(sb.ToString());
            // An empty result still ends with bResult true. It carries the DATANORMAL code and
            // message and leaves oResult unset, so callers have to read sErrCode to tell "no rows"
            // from "rows".
            if (data != null && data.Rows != null && data.Rows.Count > 0)
            {
                List<co_t_order_main> models = JsonHelp.DataTableChangeList<co_t_order_main>(data);
                result.oResult = JsonHelp.ToString<List<co_t_order_main>>(models);
            }
            else
            {
                errorEr = ErrorCode.DATANORMAL;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购订货查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable data = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // The outer query renames the resolved code in memo to item_no and looks up item_subno
            // from the item table using that code.
            sb.Append(" select -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.unit_no,aa.unit_factor,aa.barcode,");
            sb.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price ");
            sb.Append(" from ( ");
            // When the matched unit row's memo is '基本单位', the unit row's item_no is used;
            // otherwise its memo is used. If no unit row matches, both are NULL, so item_no and
            // item_subno come back NULL.
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            sb.Append(" unit_no,a.unit_factor,a.discount,in_price,real_qty,sub_amount,c.valid_date,a.other1,a.barcode,");
            // Stored quantities are divided by unit_factor to express them in the line's unit: 24
            // with factor 12 gives 2.0000. A unit_factor of 0 makes SQL Server raise a
            // divide-by-zero error.
            sb.Append(" cast((order_qnty/a.unit_factor) as numeric(18,4)) as order_qnty,a.source_price ");
            // A unit row joins when the line's item_no equals either its item_no or its memo, and
            // the unit factors are equal.
            sb.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            // Alias c here is the order master, used only for valid_date. The outer c below is the
            // item table. sheetNo is not checked for blank and goes into the filter as given.
            sb.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}' ", SqlValue(param.sheetNo));
            // Uses the code resolved from the unit row to fetch item_subno, so a line without a
            // unit match gets no item_subno.
            sb.Append(" )aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购订货查询明细表 参数sql： " + sb.ToString());
            data = DbHelperSQL.QueryTable(sb.ToString());
            if (data != null && data.Rows != null && data.Rows.Count > 0)
            {
                List<co_t_order_child> models = JsonHelp.DataTableChangeList<co_t_order_child>(data);
                result.oResult = JsonHelp.ToString<List<co_t_order_child>>(models);
            }
            else
            {
                errorEr = ErrorCode.DATANORMAL;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// 采购入库查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable data = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // Same shape as the order query, but it reads store master rows and keeps supcust_no
            // and voucher_no.
            sb.Append(" SELECT -7 as softid,sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2 as other1,approve_date,del_flag ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            // Receipts are trans_no 'A'. Unlike the order query, rows with a del_flag other than
            // '0' are always excluded here.
            sb.Append(" WHERE T1.trans_no = 'A'   and del_flag='0' ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            // With a blank is_quote, excludes any receipt that another store master row names as
            // its voucher_no. There is no status condition here, unlike the order query.
            if (string.IsNullOrWhiteSpace(param.is_quote))
                sb.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T1.sheet_no=T5.voucher_no) ");
            // There is no supplier filter in this query. Branch, sheet, operator and date filters
            // behave as in SelectPoMaster.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                String bNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(bNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购入库查询主单 参数sql： " + sb.ToString());
            data = DbHelperSQL.QueryTable(sb.ToString());
            // An empty result is handled as in SelectPoMaster: bResult true with the DATANORMAL
            // code.
            if (data != null && data.Rows != null && data.Rows.Count > 0)
            {
                List<ic_t_inout_store_master> models = JsonHelp.DataTableChangeList<ic_t_inout_store_master>(data);
                result.oResult = JsonHelp.ToString<List<ic_t_inout_store_master>>(models);
            }
            else
            {
                errorEr = ErrorCode.DATANORMAL;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购入库查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable data = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // in_qty in the output is the converted quantity. cost_amt and org_amt are cost_price
            // and source_price times that quantity: a stored 24 with factor 12 and cost_price 5
            // gives in_qty 2 and cost_amt 10.0000.
            sb.Append(" SELECT -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty as in_qty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            sb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt ");
            sb.Append("from ( ");
            // Resolves the item code through the unit table the same way as the order detail
            // query, with the same NULL result when no unit row matches.
            sb.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sb.Append(" barcode,unit_no,a.unit_factor,discount,valid_date,other1,voucher_no,voucher_sheet_sort,cost_price,");
            // in_qty is divided by unit_factor and rounded to four places; a zero factor raises a
            // divide-by-zero error.
            sb.Append(" cast((in_qty/a.unit_factor) as numeric(18,4)) as sale_qnty,source_price,valid_price,ret_qnty,sub_amount ");
            sb.Append(" FROM ic_t_inout_store_detail a  left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor ");
            // Only the sheet number filters the detail rows, and it is not checked for blank
            // first.
            sb.AppendFormat(" WHERE sheet_no='{0}'", SqlValue(param.sheetNo));
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购入库查询明细 参数sql： " + sb.ToString());
            data = DbHelperSQL.QueryTable(sb.ToString());
            if (data != null && data.Rows != null && data.Rows.Count > 0)
            {
                List<ic_t_inout_store_detail> models = JsonHelp.DataTableChangeList<ic_t_inout_store_detail>(data);
                result.oResult = JsonHelp.ToString<List<ic_t_inout_store_detail>>(models);
            }
            else
            {
                errorEr = ErrorCode.DATANORMAL;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 客户退货查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            Result result = new Result();
            DataTable data = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // Reads the same store master table and columns as SelectPiMaster; only the trans_no
            // value differs.
            sb.Append(" SELECT -7 as softid,sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2 as other1,approve_date,del_flag ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            // Uses trans_no 'F'. There is no del_flag condition and no is_quote exclusion here, so
            // deleted and already-referenced sheets are included.
            sb.Append(" WHERE T1.trans_no='F'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
                sb.AppendFormat("  AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlValue(param.approve_flag));
            // Approval, branch, sheet, operator and date filters work exactly as in the receipt
            // query.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                String bNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlValue(bNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlValue(param.sheetNo));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlValue(param.oper_id));
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlValue(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 客户退货查询主单 参数sql： " + sb.ToString());
            data = DbHelperSQL.QueryTable(sb.ToString());
            if (data != null && data.Rows != null && data.Rows.Count > 0)
            {
                List<ic_t_inout_store_master> models = JsonHelp.DataTableChangeList<ic_t_inout_store_master>(data);
                result.oResult = JsonHelp.ToString<List<ic_t_inout_store_master>>(models);
            }
            else
            {
                errorEr = ErrorCode.DATANORMAL;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 客户退货查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            Result result = new Result();
            DataTable data = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sb = new StringBuilder();
            // Same query as SelectPiDetail over the same detail table. Only sheetNo tells a
            // return's lines from a receipt's.
            sb.Append(" SELECT -7 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty as in_qty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            sb.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt ");
            sb.Append("from ( ");
            sb.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            sb.Append("barcode,unit_no,a.unit_factor,discount,valid_date,other1,voucher_no,voucher_sheet_sort,cost_price,");
            sb.Append("cast((in_qty/a.unit_factor) as numeric(18,4)) as sale_qnty,source_price,valid_price,ret_qnty,sub_amount ");
            sb.Append(" FROM ic_t_inout_store_detail a left join  bi_t_item_unit b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            sb.AppendFormat(" WHERE sheet_no='{0}' ", SqlValue(param.sheetNo));
            sb.Append(") aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "客户退货查询明细 参数sql： " + sb.ToString());
            data = DbHelperSQL.QueryTable(sb.ToString());
            // No rows gives bResult true with the DATANORMAL code, and oResult stays unset.
            if (data != null && data.Rows != null && data.Rows.Count > 0)
            {
                List<ic_t_inout_store_detail> models = JsonHelp.DataTableChangeList<ic_t_inout_store_detail>(data);
                result.oResult = JsonHelp.ToString<List<ic_t_inout_store_detail>>(models);
            }
            else
            {
                errorEr = ErrorCode.DATANORMAL;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "数据正常返回，但查无此数据";
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购订货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPoPrice(List<poHXUpdata> models)
        {
            // bResult is not set before the early returns below, so those returns carry whatever
            // default Result gives it, plus the error message.
            Result result = new Result();
            SqlParameter[] ParaList = null;
            // A null list throws at this loop. The first sheet that fails a check aborts the whole
            // batch, and sheets already re-priced are not returned.
            foreach (poHXUpdata item in models)
            {
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                // Totals only the lines that the procedure priced. A line that gets no table back
                // keeps its client amounts and adds nothing to this total.
                decimal menge = 0;
                string branch_No = item.master.branch_no;
                // Logs the total the client sent; it is overwritten after the detail loop.
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + item.master.total_amount);

                foreach (co_t_order_child child in item.detail)
                {
                    // Looks up each line's item in the database. If the item is missing or has a
                    // null item_subno, the whole upload is rejected.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(child.item_no);               //数据库是否存在此item_no
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购订货单 与其关联的商品ID:" + child.item_no + " 不存在!";
                        return result;
                    }
                    //当unit_factor==1 且 item_no 以 PK开头时 获取其份数
                    if (child.unit_factor == 1 && child.item_no.Length >= 2 && child.item_no.Substring(0, 2) == "PK")
                    {
                        // The replaced factor is used for pricing and is returned to the client in
                        // the JSON.
                        child.unit_factor = new BizGoods().GetItemUnit(child.item_no);
                    }
                    // A new parameter array is built for every line; the declared sizes set the
                    // most that is sent for each value.
                    ParaList = new SqlParameter[]{new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),           
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),        
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                        };
                    // "po" selects order pricing in the procedure; the receipt and return methods
                    // pass "pi" and "ro". The other argument is always "/1".
                    ParaList[0].Value = "po";                  
                    ParaList[1].Value = branch_No;
                    // Orders pass sup_no here, while receipts and returns pass supcust_no.
                    ParaList[2].Value = item.master.sup_no;                  
                    // Sends the item_no from the database lookup, not the code the client sent.
                    ParaList[3].Value = info.item_no;
                    ParaList[4].Value = child.unit_factor;
                    ParaList[5].Value = child.discount;
                    ParaList[6].Value = "/1";                    
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + child.item_no + "; in_price =" + child.in_price + ",unit_factor=" + child.unit_factor);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", ParaList, "table1");
                    // Uses the second column of the first row as the price, so a returned table
                    // must have a row and a parsable value there or the parse throws.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable data = ds.Tables[0];
                        child.in_price = decimal.Parse(data.Rows[0][1].ToStringEx());   //采购标准价        
                        // Line amount is price times the client's order_qnty: 3.50 × 4 gives
                        // 14.00.
                        child.sub_amount = child.in_price.ToDecimalEx() * child.order_qnty.ToDecimalEx();  //应收金额
                        menge += child.sub_amount.ToDecimalEx();
                    }
                }
                // Replaces the client's total with the sum of re-priced lines, so a sheet whose
                // lines all failed pricing gets a total of 0.
                item.master.total_amount = menge;
            }
            // Returns the whole list, including the changed prices, unit factors and totals.
            result.oResult = JsonHelp.ToString<List<poHXUpdata>>(models);
            result.errMsg = "上传成功！";
            errorEr = ErrorCode.NORMAL;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购入库上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPiPrice(List<piHXUpdata> models)
        {
            // Same flow as SelectPoPrice, using receipt masters, valid_price and in_qty instead of
            // in_price and order_qnty.
            Result result = new Result();
            SqlParameter[] ParaList = null;
            foreach (piHXUpdata item in models)
            {
                // One bad master ends the batch with only an error message.
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                decimal menge = 0;
                string branch_No = item.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + item.master.total_amount);

                foreach (ic_t_inout_store_detail detail in item.detail)
                {
                    bi_t_item_infoResult info = new BizGoods().GetInfo(detail.item_no);               //数据库是否存在此item_no
                    // An unknown item or a null item_subno rejects the whole receipt upload.
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购入库验收单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }   
                    //当unit_factor==1 且 item_no 以 PK开头时 获取其份数
                    if (detail.unit_factor == 1 && detail.item_no.Length >= 2 && detail.item_no.Substring(0, 2) == "PK")
                    {
                        detail.unit_factor = new BizGoods().GetItemUnit(detail.item_no);
                    }
                    ParaList = new SqlParameter[]{new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),           
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),        
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                        };
                    // "pi" selects receipt pricing, and the supplier comes from supcust_no.
                    ParaList[0].Value = "pi";                  
                    ParaList[1].Value = branch_No;
                    ParaList[2].Value = item.master.supcust_no;                  
                    ParaList[3].Value = info.item_no;
                    ParaList[4].Value = detail.unit_factor;
                    ParaList[5].Value = detail.discount;
                    ParaList[6].Value = "/1";                    
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + detail.item_no + "; valid_price =" + detail.valid_price + ",unit_factor=" + detail.unit_factor);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", ParaList, "table1");
                    // Takes the price from column 1 of row 0. A line with no returned table keeps
                    // its values and is left out of the total.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable data = ds.Tables[0];
                        detail.valid_price = decimal.Parse(data.Rows[0][1].ToStringEx());   //采购标准价                      
                        // sub_amount is valid_price times in_qty: 2.00 × 10 gives 20.00.
                        detail.sub_amount = detail.valid_price.ToDecimalEx() * detail.in_qty.ToDecimalEx();  //应收金额
                        menge += detail.sub_amount.ToDecimalEx();
                    }
                }
                // The master total becomes the sum of the priced lines, replacing the uploaded
                // value.
                item.master.total_amount = menge;
            }
            result.oResult =  JsonHelp.ToString<List<piHXUpdata>>(models);
            result.errMsg = "上传成功！";
            errorEr = ErrorCode.NORMAL;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 采购退货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectRoPrice(List<roHXUpdata> models)
        {
            // Mirrors SelectPiPrice step for step; only the trans code "ro" and the error text
            // differ.
            Result result = new Result();
            SqlParameter[] ParaList = null;
            foreach (roHXUpdata item in models)
            {
                if (item.master == null || item.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + item.master.softid + ",单号：" + item.master.sheet_no);
                decimal menge = 0;
                string branch_No = item.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + item.master.total_amount);

                foreach (ic_t_inout_store_detail detail in item.detail)
                {
                    // A missing item or a null item_subno on any line rejects the whole return
                    // upload.
                    bi_t_item_infoResult info = new BizGoods().GetInfo(detail.item_no);               //数据库是否存在此item_no
                    if (info == null || info.item_subno == null)
                    {
                        result.errMsg = "采购退货单 与其关联的商品ID:" + detail.item_no + " 不存在!";
                        return result;
                    }
                    //当unit_factor==1 且 item_no 以 PK开头时 获取其份数
                    if (detail.unit_factor == 1 && detail.item_no.Length >= 2 && detail.item_no.Substring(0, 2) == "PK")
                    {
                        detail.unit_factor = new BizGoods().GetItemUnit(detail.item_no);
                    }
                    ParaList = new SqlParameter[]{new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),           
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),        
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
                        };
                    // "ro" selects return pricing, and supcust_no is passed as the supplier.
                    ParaList[0].Value = "ro";
                    ParaList[1].Value = branch_No;
                    ParaList[2].Value = item.master.supcust_no;
                    ParaList[3].Value = info.item_no;
                    ParaList[4].Value = detail.unit_factor;
                    ParaList[5].Value = detail.discount;
                    ParaList[6].Value = "/1";
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + detail.item_no + "; valid_price =" + detail.valid_price + ",unit_factor=" + detail.unit_factor);
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", ParaList, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable data = ds.Tables[0];
                        // The price replaces the client's valid_price before the amount is
                        // recomputed.
                        detail.valid_price = decimal.Parse(data.Rows[0][1].ToStringEx());   //采购标准价      
                        detail.sub_amount = detail.valid_price.ToDecimalEx() * detail.in_qty.ToDecimalEx();  //应收金额
                        menge += detail.sub_amount.ToDecimalEx();
                    }
                }
                // Overwrites the uploaded total with the sum of the re-priced line amounts.
                item.master.total_amount = menge;
            }
            // The NORMAL code and success message are set only after every sheet has passed its
            // checks.
            result.oResult =  JsonHelp.ToString<List<roHXUpdata>>(models);
            result.errMsg = "上传成功！";
            errorEr = ErrorCode.NORMAL;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }
    }
}
