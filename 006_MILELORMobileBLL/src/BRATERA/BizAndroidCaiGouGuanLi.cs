/*
 * Serves the mobile purchasing screens: six read methods build SQL text for purchase order,
 * receipt and return sheets and their lines, and three pricing methods reprice uploaded lines and
 * sheet totals through a stored procedure. Each read method first checks softid, appends optional
 * filters whose values pass through EscapeSql, runs the text with DbHelperSQL.QueryTable and
 * serializes the rows with JsonHelp into Result.oResult. The pricing methods look up each line's
 * item with BizGoods, call Pr_GetTransPrice once per line and return the list they were given,
 * changed in place. All methods report through a Result, setting the shared errorEr field just
 * before copying its integer value into sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 手机端采购管理接口
    /// </summary>
    public class BizAndroidCaiGouGuanLi : IAndroidCaiGouGuanLi
    {
        #region 采购订货处理
        /// <summary>
        /// Holds the ErrorCode the current method chose; it is instance state shared by all
        /// methods, and each one casts it to int into sErrCode right after assigning it, so its
        /// value between calls carries no meaning.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// 手机端采购订货 - 采购订货查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoMaster(PosOrderParam param) 
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            // bResult starts false so the early return below reports failure; it becomes true only
            // after the query has run, whether or not rows came back.
            r.bResult = false;
            // Only a non-null param whose softid equals -3 gets past this check; a null softid is
            // rejected as well because it is not equal to -3.
            if (param == null || param.softid != -3 || param.softid == null)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            // Every row reports softid as the constant -3, and other2 is returned under the name
            // other1 so it fills that property of co_t_order_main.
            strSql.Append(" SELECT -3 as softid,sheet_no,branch_no,sup_no,order_man,total_amount,approve_flag,oper_id,oper_date,valid_date,other2 as other1,approve_date,T1.order_status ");
            strSql.Append(" FROM co_t_order_main T1 ");
            // ISNULL turns a missing approve_flag into '0', so only approved trans_no 'P' sheets
            // remain; a sheet is then dropped only when its order_status is '2' and some trans_no
            // 'A' row in ic_t_inout_store_master names it as voucher_no, so a linked sheet with
            // any other status still appears.
            strSql.Append(" WHERE T1.trans_no = 'P' AND ISNULL(T1.approve_flag,'0')='1' ");
            //订货单据未被进货单据关联
            strSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'A' and T1.sheet_no=T5.voucher_no and T1.order_status='2' ) ");
            
            // Each filter is added only when its value is non-blank; the value is quote-doubled by
            // EscapeSql and placed inside single quotes in the SQL text.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
                strSql.AppendFormat(" and T1.sup_no='{0}'", EscapeSql(param.sup_no));
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = EscapeSql(param.branchNo);
                // Branch matches by prefix because the value is followed by the % wildcard:
                // branchNo '01' keeps branch_no '01', '0101' and '012'.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", branch);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
                strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            // The end date is applied only inside this branch, so an endDate sent without a
            // beginDate adds no upper bound; both bounds are inclusive and SQL Server compares the
            // strings against oper_date as they are given.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
            }
            // Logs the full SQL text at debug level before it runs, so the exact query can be read
            // back from the log.
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购订货查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            // A null table and a table with zero rows both go to the else branch, where oResult
            // stays unset and the caller learns of the empty result through sErrCode, not bResult.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<co_t_order_main> list = JsonHelp.DataTableChangeList<co_t_order_main>(dt);
                r.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但是查不到数据;
                r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";                
            }
            // Set true on both branches: bResult only means the query ran, and only sErrCode tells
            // an empty result apart from one with rows.
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// 手机端采购订货 - 采购订货明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPoDetail(PosOrderParam param)
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -3 || param.softid == null)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            StringBuilder strSql = new StringBuilder();
            // The outer select renames the inner memo column to item_no, so the item number the
            // client receives is the one resolved through the unit table, not the raw line value.
            strSql.Append(" select -3 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.unit_no,aa.unit_factor,aa.barcode,");
            strSql.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price ");
            strSql.Append(" from ( ");
            // A joined unit row whose memo is '基本单位' yields its own item_no, any other unit row
            // yields its memo; when no unit row matches, both branches give null, so item_no and
            // item_subno come back null for that line.
            strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            strSql.Append(" unit_no,a.unit_factor,a.discount,in_price,real_qty,sub_amount,c.valid_date,a.other1,a.barcode,");
            // The stored quantity is divided by unit_factor and cast to four decimals, so 24 base
            // units at unit_factor 12 come out as 2.0000.
            strSql.Append(" cast((order_qnty/a.unit_factor) as numeric(18,4)) as order_qnty,a.source_price ");
            // A line joins a unit row when its item_no equals either that row's item_no or its
            // memo and the unit_factor is equal; several matching unit rows repeat the line once
            // per match.
            strSql.Append(" FROM co_t_order_child a left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            // valid_date comes from the main sheet c, not from the line. sheetNo is not checked
            // for blank here: a null value becomes null in EscapeSql and AppendFormat renders it
            // as an empty string, giving sheet_no=''.
            strSql.AppendFormat(" left join co_t_order_main c on a.sheet_no=c.sheet_no WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            // The resolved item number is joined to bi_t_item_info only to fetch item_subno; a
            // missing item row leaves item_subno null and keeps the line.
            strSql.Append(" )aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购订货查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<co_t_order_child> list = JsonHelp.DataTableChangeList<co_t_order_child>(dt);
                r.oResult = JsonHelp.ToString(list);
            }
            else
            {
                // Same empty-result handling as the master query: bResult still ends true and the
                // code goes into sErrCode.
                errorEr = ErrorCode.数据正常返回但是查不到数据;
                r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        #endregion

        #region 采购入库处理
        /// <summary>
        /// 手机端采购入库 - 采购入库查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiMaster(PosOrderParam param)
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -3 || param.softid == null)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            // Returns the same master column set as SelectRoMaster, with other2 renamed to other1,
            // so both map onto ic_t_inout_store_master.
            strSql.Append(" SELECT -3 as softid,sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2 as other1,approve_date ");
            strSql.Append(" FROM ic_t_inout_store_master T1 ");
            // Keeps approved trans_no 'A' sheets and drops any that a trans_no 'F' row in the same
            // table names as voucher_no, whatever that row's state; unlike SelectPoMaster there is
            // no sup_no filter.
            strSql.Append(" WHERE T1.trans_no = 'A' AND ISNULL(T1.approve_flag,'0')='1' ");
            //单据未被采购退货单关联
            strSql.Append(" AND NOT EXISTS(SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'F' and T1.sheet_no=T5.voucher_no) ");

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = EscapeSql(param.branchNo);
                // Prefix match as in SelectPoMaster: the branch value is followed by % so every
                // branch_no starting with it is kept.
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", branch);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
                strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            // Same inclusive date rules as in SelectPoMaster: endDate counts only when a beginDate
            // is also present.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
            }
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购入库查询主单 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_inout_store_master> list = JsonHelp.DataTableChangeList<ic_t_inout_store_master>(dt);
                r.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但是查不到数据;
                r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";                
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// 手机端采购入库 - 采购入库明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPiDetail(PosOrderParam param)
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -3 || param.softid == null)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            // The converted quantity sale_qnty is returned under the name in_qty, so the client
            // sees each line's quantity in its own unit rather than in base units.
            strSql.Append(" SELECT -3 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty as in_qty,source_price,");
            strSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            // Both amounts use the converted quantity and are cast to four decimals: cost_price
            // 3.5 with sale_qnty 2.0000 gives cost_amt 7.0000, and source_price 4 gives org_amt
            // 8.0000.
            strSql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt ");
            strSql.Append("from ( ");	
            strSql.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            strSql.Append(" barcode,unit_no,a.unit_factor,discount,valid_date,other1,voucher_no,voucher_sheet_sort,cost_price,");
            // in_qty is divided by unit_factor here; with in_qty 36 and unit_factor 6 sale_qnty is
            // 6.0000, which then feeds both amounts above.
            strSql.Append(" cast((in_qty/a.unit_factor) as numeric(18,4)) as sale_qnty,source_price,valid_price,ret_qnty,sub_amount ");
            // Unit rows match on item_no or memo plus an equal unit_factor, the same rule as in
            // SelectPoDetail, and the memo resolution gives the item_no used for bi_t_item_info.
            strSql.Append(" FROM ic_t_inout_store_detail a  left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor ");
            // Only this one sheet is read and the detail rows are not filtered by trans_no, so the
            // query returns the lines of any sheet number found in ic_t_inout_store_detail.
            strSql.AppendFormat(" WHERE sheet_no='{0}'", EscapeSql(param.sheetNo));
            strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购入库查询明细 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_inout_store_detail> list = JsonHelp.DataTableChangeList<ic_t_inout_store_detail>(dt);
                r.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但是查不到数据;
                r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        #endregion

        #region 采购退货处理
        /// <summary>
        /// 手机端采购退货 - 采购退货查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoMaster(PosOrderParam param)
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -3 || param.softid == null)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT -3 as softid,sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2 as other1,approve_date ");
            strSql.Append(" FROM ic_t_inout_store_master T1 ");
            // Reads approved trans_no 'F' sheets with no NOT EXISTS clause, so every approved
            // sheet of that type matching the filters is returned.
            strSql.Append(" WHERE T1.trans_no='F' AND ISNULL(T1.approve_flag,'0')='1' ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branch = EscapeSql(param.branchNo);
                strSql.AppendFormat(" and T1.branch_no like '{0}%'", branch);
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
                strSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            if (!string.IsNullOrWhiteSpace(param.oper_id))
                strSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));

                if (!string.IsNullOrEmpty(param.endDate))
                    strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
            }
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), " 采购退货查询主表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_inout_store_master> list = JsonHelp.DataTableChangeList<ic_t_inout_store_master>(dt);
                r.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但是查不到数据;
                r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        /// <summary>
        /// 手机端采购退货 - 采购退货明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRoDetail(PosOrderParam param)
        {
            Result r = new Result();
            DataTable dt = new DataTable();
            r.bResult = false;
            if (param == null || param.softid != -3 || param.softid == null)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            // The select list matches SelectPiDetail column for column, so the rows map onto
            // ic_t_inout_store_detail the same way and the amounts are derived from the converted
            // quantity.
            strSql.Append(" SELECT -3 as softid,aa.sheet_no,sheet_sort,memo as item_no,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty as in_qty,source_price,");
            strSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,");
            strSql.Append("cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt ");
            strSql.Append("from ( ");
            strSql.Append(" SELECT sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,");
            strSql.Append("barcode,unit_no,a.unit_factor,discount,valid_date,other1,voucher_no,voucher_sheet_sort,cost_price,");
            strSql.Append("cast((in_qty/a.unit_factor) as numeric(18,4)) as sale_qnty,source_price,valid_price,ret_qnty,sub_amount ");
            strSql.Append(" FROM ic_t_inout_store_detail a left join  bi_t_item_unit b  on (a.item_no=b.item_no or a.item_no=b.memo) and a.unit_factor=b.unit_factor ");
            // As in the other detail queries, a blank or null sheetNo is not rejected and yields
            // sheet_no='' in the SQL.
            strSql.AppendFormat(" WHERE sheet_no='{0}' ", EscapeSql(param.sheetNo));
            strSql.Append(") aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "采购退货查询明细表 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                List<ic_t_inout_store_detail> list = JsonHelp.DataTableChangeList<ic_t_inout_store_detail>(dt);
                r.oResult = JsonHelp.ToString(list);
            }
            else
            {
                errorEr = ErrorCode.数据正常返回但是查不到数据;
                r.sErrCode = ((int)errorEr).ToString();
                r.errMsg = "数据正常返回，但查无此数据";
            }
            r.bResult = true;
            return r;
        }
        #endregion

        #region 采购订货业务处理(新)修改订货价为 价格调整单价格
        /// <summary>
        /// 采购订货业务处理(新)
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectPoPrice(List<poHXUpdata> models)
        {
            // The early returns below leave bResult at whatever a new Result holds, with errMsg
            // set and no JSON.
            Result r = new Result();
            //1、将对象转为json help
            //2、判断数据是否合法
            SqlParameter[] parameters = null;
            // Models are handled in order and changed in place; a failure in a later model returns
            // at once, so earlier models are already repriced in the caller's list while the
            // caller receives only the error.
            foreach (poHXUpdata model in models)
            {
                // A missing master or a softid other than -3 stops the whole batch, not just this
                // model.
                if (model.master == null || model.master.softid != -3)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // sheet_amt restarts at zero for each model and sums only the lines that got a
                // price from the procedure; after the inner loop it replaces the master's uploaded
                // total_amount.
                decimal sheet_amt = new decimal(0);
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.total_amount);

                foreach (co_t_order_child child in model.detail)
                {
                    //查询对应商品
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(child.item_no);
                    // A line is rejected when BizGoods.GetInfo yields null or an item with null
                    // item_subno; the message names the uploaded item_no and the batch ends there.
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        r.errMsg = "采购订货单 与其关联的商品ID:" + child.item_no + " 不存在!";
                        return r;
                    }
                    // A new array is built for each line so no SqlParameter object is passed to
                    // two procedure calls; ADO.NET lets a parameter belong to only one parameter
                    // collection at a time.
                    parameters = new[] 
                { 
                    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),
                };
                    // The procedure gets trans code 'po', the master's branch and sup_no, the item
                    // number GetInfo returned rather than the raw uploaded one, the line's
                    // unit_factor and discount, and the fixed string '/1'.
                    parameters[0].Value = "po";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.sup_no;
                    parameters[3].Value = infoResult.item_no;
                    parameters[4].Value = child.unit_factor;
                    parameters[5].Value = child.discount;
                    parameters[6].Value = "/1";

                    // The procedure's result set is loaded under the table name table1; only the
                    // first table of the DataSet is read.
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + child.item_no + "; in_price =" + child.in_price);
                    // Row 0, column 1 is taken as the new in_price; when no table comes back the
                    // line keeps its uploaded in_price and sub_amount and adds nothing to
                    // sheet_amt.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        child.in_price = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // sub_amount is price times ordered quantity with no rounding: in_price
                        // 2.5 and order_qnty 4 give 10, and a second line of 6 makes total_amount
                        // 16.
                        child.sub_amount = UtilityHandler.ToDecimalEx(child.in_price)*UtilityHandler.ToDecimalEx(child.order_qnty);
                        sheet_amt = sheet_amt + UtilityHandler.ToDecimalEx(child.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "5 参数 item_no " + child.item_no + "; in_price =" + child.in_price);
                }
                //订单总额 订单数量*订货单价
                model.master.total_amount = sheet_amt;
            }

            // The returned JSON is the whole input list with its repriced lines and totals; this
            // method writes nothing to the database.
            r.oResult = JsonHelp.ToString(models);
            r.errMsg = "上传成功！";
            errorEr = ErrorCode.数据处理成功;
            r.sErrCode = ((int)errorEr).ToString();
            r.bResult = true;          

            return r;
        }
        #endregion

        #region 采购入库处理(新)
        /// <summary>
        /// Receipt-sheet version of SelectPoPrice: trans code 'pi', supplier taken from supcust_no,
        /// and the price written to valid_price instead of in_price.
        /// </summary>
        public override Result SelectPiPrice(List<piHXUpdata> models)
        {
            Result r = new Result();
            SqlParameter[] parameters = null;
            foreach (piHXUpdata model in models)
            {
                // As in SelectPoPrice, one invalid master ends the batch and earlier models stay
                // modified.
                if (model.master == null || model.master.softid != -3)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Restarts at zero per model; the sum of repriced lines replaces the master's
                // total_amount once all lines are done.
                decimal sheet_amt = new decimal(0);
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.total_amount);

                foreach (ic_t_inout_store_detail child in model.detail)
                {
                    //查询对应商品
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(child.item_no);
                    // An unknown item, or one with null item_subno, ends the whole call with an
                    // error naming the receipt sheet and the uploaded item_no.
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        r.errMsg = "采购入库验收单 与其关联的商品ID:" + child.item_no + " 不存在!";
                        return r;
                    }
                    // Rebuilt per line for the same reason as in SelectPoPrice: each procedure
                    // call gets its own parameter objects.
                    parameters = new[] 
                { 
                    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),
                };
                    parameters[0].Value = "pi";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.supcust_no;
                    parameters[3].Value = infoResult.item_no;
                    parameters[4].Value = child.unit_factor;
                    parameters[5].Value = child.discount;
                    parameters[6].Value = "/1";

                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + child.item_no + "; valid_price =" + child.valid_price);
                    // Without a returned table the line keeps its uploaded valid_price and
                    // sub_amount and is left out of sheet_amt.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        child.valid_price = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // sub_amount is valid_price times the uploaded in_qty with no rounding:
                        // valid_price 1.2 and in_qty 10 give 12, which is added to sheet_amt.
                        child.sub_amount = UtilityHandler.ToDecimalEx(child.valid_price) * UtilityHandler.ToDecimalEx(child.in_qty);
                        sheet_amt = sheet_amt + UtilityHandler.ToDecimalEx(child.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "5 参数 item_no " + child.item_no + "; valid_price =" + child.valid_price);
                }
                //订单总额 订单数量*订货单价
                model.master.total_amount = sheet_amt;
            }
            // Serializes the full input list, now holding the new prices, line amounts and sheet
            // totals.
            r.oResult = JsonHelp.ToString(models);
            r.errMsg = "上传成功！";
            errorEr = ErrorCode.数据处理成功;
            r.sErrCode = ((int)errorEr).ToString();
            r.bResult = true;

            return r;
        }
        #endregion

        #region 采购退货业务处理(新)
        /// <summary>
        /// Return-sheet version of SelectPiPrice: same steps with trans code 'ro', and its item
        /// error names the return sheet.
        /// </summary>
        public override Result SelectRoPrice(List<roHXUpdata> models)
        {
            Result r = new Result();
            SqlParameter[] parameters = null;
            foreach (roHXUpdata model in models)
            {
                // An invalid master stops the batch; models before it have already been repriced
                // in place.
                if (model.master == null || model.master.softid != -3)
                {
                    r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return r;
                }
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "2 [ic_t_inout_store_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal sheet_amt = new decimal(0);
                string branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "3 参数  model.master.sheet_amt =" + model.master.total_amount);

                // Each line is resolved through BizGoods and priced by one Pr_GetTransPrice call
                // before the next line starts.
                foreach (ic_t_inout_store_detail child in model.detail)
                {
                    //查询对应商品
                    bi_t_item_infoResult infoResult = new BizGoods().GetInfo(child.item_no);
                    if (infoResult == null || infoResult.item_subno == null)
                    {
                        r.errMsg = "采购退货单 与其关联的商品ID:" + child.item_no + " 不存在!";
                        return r;
                    }
                    parameters = new[] 
                { 
                    new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
                    new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
                    new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
                    new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
                    new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
                    new SqlParameter("@an_discount",SqlDbType.Decimal,18),
                    new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),
                };
                    // Only the trans code differs from SelectPiPrice; branch, supcust_no, resolved
                    // item number, unit_factor, discount and '/1' are passed the same way.
                    parameters[0].Value = "ro";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.supcust_no;
                    parameters[3].Value = infoResult.item_no;
                    parameters[4].Value = child.unit_factor;
                    parameters[5].Value = child.discount;
                    parameters[6].Value = "/1";

                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "4 参数 item_no " + child.item_no + "; valid_price =" + child.valid_price);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        child.valid_price = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // Line amount is valid_price times in_qty with no rounding, and it counts
                        // toward the total only when the procedure returned a table.
                        child.sub_amount = UtilityHandler.ToDecimalEx(child.valid_price) * UtilityHandler.ToDecimalEx(child.in_qty);
                        sheet_amt = sheet_amt + UtilityHandler.ToDecimalEx(child.sub_amount);
                    }
                    Log.WriteDebug(typeof(BizAndroidCaiGouGuanLi), "5 参数 item_no " + child.item_no + "; valid_price =" + child.valid_price);
                }
                //订单总额 订单数量*订货单价
                model.master.total_amount = sheet_amt;
            }
            // Serializes the full input list with the new prices and totals; nothing is stored by
            // this method.
            r.oResult = JsonHelp.ToString(models);
            r.errMsg = "上传成功！";
            errorEr = ErrorCode.数据处理成功;
            r.sErrCode = ((int)errorEr).ToString();
            r.bResult = true;

            return r;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value stays inside its quoted SQL literal: O'Neil
            // becomes O''Neil. Null passes through as null, which AppendFormat then renders as an
            // empty string.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
