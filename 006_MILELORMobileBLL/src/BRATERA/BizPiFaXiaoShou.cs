/*
 * Serves the wholesale screens of a mobile client: upload checks, sheet queries, gift lookup and
 * customer credit checks. The three upload methods walk each uploaded sheet and its lines. For
 * each line they call Pr_GetTransPrice, write the returned prices back onto the line, recompute
 * the sheet total and return the whole batch as JSON. The six query methods build SQL text for the
 * master or detail rows of sales sheets, wholesale orders and customer returns. Each passes the
 * rows to a matching mapper that fills result models for JSON. The detail queries take the sheet
 * number a caller picked from the matching master query. The gift and credit methods each wrap one
 * stored procedure, and all methods share the instance field errorEr for their error code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 批发销售类
    /// </summary>
    public class BizPiFaXiaoShou : IPiFaXiaoShou
    {
         /// <summary>
         /// Holds the error code that a query method last assigned; it lives on the instance, so a
         /// value set by one call stays in place for later calls on the same object until another
         /// method overwrites it.
         /// </summary>
         ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so the value stays inside the quoted literal it is
            // formatted into; for example ab'c becomes ab''c, which SQL Server reads back as ab'c.
            // A null value stays null, and AppendFormat then writes nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 上传服务
        /// <summary>
        /// 批发销售软件  上传服务
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectSoMasterAndDetail(List<soUpdata> models)
        {
            // bResult is set to true only after every sheet has been handled; the early returns
            // below fill in only errMsg and leave oResult unset, so the caller gets no repriced
            // data back for a failed batch.
            Result result = new Result();
            // Declared once and replaced with a fresh array for every detail line, so values from
            // one line never reach the next procedure call.
            SqlParameter[] parameters = null;          
            decimal d_sheet_amt;
            string str_cach_branch;
            decimal d_pifaxiaoshou_cust_price;
            bi_t_item_infoResult itemModel;
            decimal d_item_unit_factor;
            // Sheets are handled in list order, and the loop stops at the first sheet or line that
            // fails a check; any sheets already repriced before that point are changed in memory
            // but not returned.
            foreach (var model in models)
            {
                // A missing master or any softid other than -3 rejects the whole batch, not just
                // this sheet.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // Reset for each sheet so that one sheet's line amounts never add into the next
                // sheet's total.
                d_sheet_amt = 0;
                // The master's branch is read once and sent with every line of the sheet.
                str_cach_branch = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                StringBuilder sb = new StringBuilder();
                // Reads the customer's cg_money1 value from the customer table; supcust_flag 'C'
                // limits the lookup to customer rows, so a supplier with the same number is not
                // matched.
                sb.Append(" SELECT cg_money1   FROM bi_t_supcust_info ");
                sb.AppendFormat(" where  supcust_flag='C' and supcust_no='{0}' ", SqlSafe(model.master.cust_no));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售客户价格查询 参数sql： " + sb.ToString());
                // GetSingle takes the first column of the first row; the value is converted once
                // per sheet and passed to every line's price call as @an_discount.
                d_pifaxiaoshou_cust_price = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sb.ToString()));
                foreach (var detail in model.detail)
                {
                    #region 批发销售 转换商品数据
                    // A new BizGoods is created for every line. A line whose item is unknown, or
                    // whose item has no item_subno, ends the whole batch with a message naming
                    // that item_id.
                    itemModel = new BizGoods().GetInfo(detail.item_id);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "批发销售单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // The declared sizes cap what is sent: string values longer than the stated
                    // VarChar length are cut to that length when the parameters are sent to the
                    // procedure.
                    parameters = new SqlParameter[]{
							new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
							new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
							new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
							new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
							new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
							new SqlParameter("@an_discount",SqlDbType.Decimal,18),
							new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
            			};
                    // The line's max_pack becomes the unit factor sent to the procedure unless the
                    // override below applies.
                    d_item_unit_factor = UtilityHandler.ToDecimalEx(detail.max_pack);
                    // The length test guards Substring against ids shorter than two characters.
                    // For example, "PK0012" with max_pack 12 is sent with factor 1, while "S1001"
                    // with max_pack 12 keeps 12.
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        d_item_unit_factor = 1;
                    }
                    // The transaction code is fixed per method: this one sends "so", the return
                    // upload sends "ri" and the order upload sends "ss"; the rest of the call is
                    // the same in all three.
                    parameters[0].Value = "so";
                    parameters[1].Value = str_cach_branch;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = d_item_unit_factor;
                    parameters[5].Value = d_pifaxiaoshou_cust_price;
                    parameters[6].Value = "/1";
                    // The procedure result is loaded into a DataSet table named table1; only its
                    // first row is read below.
                    DataSet dataSet = DbHelperSQL.RunProcedure("Pr_GetTransPrice",parameters, "table1");
                    // Logs the prices the client sent, before they are overwritten, so they can be
                    // compared with the line logged after pricing.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    // When the procedure returns no row, the line keeps the prices and sub_amt the
                    // client sent and adds nothing to the sheet total, so the total then covers
                    // only the lines that were priced.
                    if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable dataTable = dataSet.Tables[0];
                        // Column 0 of the procedure row is taken as the original price and column
                        // 1 as the real price; both go through their string form before
                        // decimal.Parse.
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dataTable.Rows[0][0]));
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dataTable.Rows[0][1]));
                        // The line amount uses the new real price; for example real_prc 2.50 and
                        // sub_qty 4 give sub_amt 10.00, which is then added to the running sheet
                        // total.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        d_sheet_amt = d_sheet_amt + UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    #endregion
                }
                    // Replaces the sheet amount the client sent, which is only logged at step 3,
                    // with the sum of the priced lines.
                    model.master.sheet_amt = d_sheet_amt;
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // The whole input list, now carrying the repriced lines and totals, is returned as the
            // JSON result.
            result.oResult = JsonHelp.ToString<List<soUpdata>>(models);
            result.errMsg = "成功！";
            result.bResult = true;
            return result;
        }

     
        #endregion

        #region 上传服务
        /// <summary>
        /// 批发销售软件  上传服务
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectRiMasterAndDetail(List<riUpdata> models)
        {
            // Follows the same steps as SelectSoMasterAndDetail for customer return sheets; only
            // the transaction code, the log label and the messages differ.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal d_sheet_amt;
            string str_cach_branch;
            decimal d_pifaxiaoshou_cust_price;
            bi_t_item_infoResult itemModel;
            decimal d_item_unit_factor;
            // Stops at the first sheet or line that fails a check and then returns without any
            // JSON data.
            foreach (var model in models)
            {
                // Only softid -3 passes; a missing master ends the whole batch at this sheet.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ri_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                
                // Cleared per sheet so each return sheet gets only its own line total.
                d_sheet_amt = 0;
                str_cach_branch = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT cg_money1  FROM bi_t_supcust_info ");
                // Looks up the customer's cg_money1 among customer rows only; the value is reused
                // for every line of this sheet as @an_discount.
                sb.AppendFormat(" where supcust_flag='C' and supcust_no='{0}' ", SqlSafe(model.master.cust_no));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售客户价格查询 参数sql： " + sb.ToString());
                d_pifaxiaoshou_cust_price = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sb.ToString()));
                foreach (var detail in model.detail)
                {

                    #region 批发销售 转换商品数据
                    // Each line's item must exist with an item_subno, otherwise the batch ends
                    // with a return-sheet message naming the item.
                    itemModel = new BizGoods().GetInfo(detail.item_id);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
							new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
							new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
							new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
							new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
							new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
							new SqlParameter("@an_discount",SqlDbType.Decimal,18),
							new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
            			};
                    // Lines whose item_id starts with "PK" are sent with factor 1 in place of
                    // max_pack; the length check keeps short ids from throwing in Substring.
                    d_item_unit_factor = UtilityHandler.ToDecimalEx(detail.max_pack);
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        d_item_unit_factor = 1;
                    }
                    // "ri" tells Pr_GetTransPrice to price this call as a customer return line.
                    parameters[0].Value = "ri";
                    parameters[1].Value = str_cach_branch;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = d_item_unit_factor;
                    parameters[5].Value = d_pifaxiaoshou_cust_price;
                    parameters[6].Value = "/1";
                    DataSet dataSet = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    // A line that gets no row back keeps its uploaded prices and amount and is
                    // left out of the sheet total.
                    if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable dataTable = dataSet.Tables[0];
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dataTable.Rows[0][0]));
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dataTable.Rows[0][1]));
                        // For example real_prc 3.20 and sub_qty 5 give sub_amt 16.00, which is
                        // added to d_sheet_amt.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        d_sheet_amt = d_sheet_amt + UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    #endregion
                }
                // The recomputed total replaces the sheet amount sent by the client.
                model.master.sheet_amt = d_sheet_amt;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);

            }
            // On success the full list is returned with the success message set below.
            result.oResult = JsonHelp.ToString<List<riUpdata>>(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }


        #endregion

        #region 上传服务
        /// <summary>
        /// 批发销售软件  上传服务
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectSsMasterAndDetail(List<ssUpdata> models)
        {
            // Follows the same steps as SelectSoMasterAndDetail for wholesale order sheets,
            // sending the transaction code "ss" to the price procedure.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal d_sheet_amt;
            string str_cach_branch;
            decimal d_pifaxiaoshou_cust_price;
            bi_t_item_infoResult itemModel;
            decimal d_item_unit_factor;
            // The first failing sheet or line ends the call with no JSON result.
            foreach (var model in models)
            {
                // Rejects the batch when a master is missing or its softid is not -3.
                if (model.master == null || model.master.softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                
                // Cleared per sheet so each order sheet's total covers only its own lines.
                d_sheet_amt = 0;
                str_cach_branch = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT cg_money1   FROM bi_t_supcust_info ");
                // Only customer rows are searched; the cg_money1 value found is used for every
                // line of this sheet.
                sb.AppendFormat(" where  supcust_flag='C' and supcust_no='{0}' ", SqlSafe(model.master.cust_no));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售客户价格查询 参数sql： " + sb.ToString());
                d_pifaxiaoshou_cust_price = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(sb.ToString()));
                foreach (var detail in model.detail)
                {

                    #region 批发销售 转换商品数据
                    // Missing items, or items with no item_subno, end the batch with an
                    // order-sheet message.
                    itemModel = new BizGoods().GetInfo(detail.item_id);
                    if (itemModel == null || itemModel.item_subno == null)
                    {
                        result.errMsg = "批发订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[]{
							new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),
							new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),
							new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),
							new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),
							new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),
							new SqlParameter("@an_discount",SqlDbType.Decimal,18),
							new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
            			};
                    // max_pack is the default unit factor; ids starting with "PK" are sent with 1
                    // instead.
                    d_item_unit_factor = UtilityHandler.ToDecimalEx(detail.max_pack);
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        d_item_unit_factor = 1;
                    }
                    // "ss" selects the order variant of Pr_GetTransPrice.
                    parameters[0].Value = "ss";
                    parameters[1].Value = str_cach_branch;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = d_item_unit_factor;
                    parameters[5].Value = d_pifaxiaoshou_cust_price;
                    parameters[6].Value = "/1";
                    DataSet dataSet = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    // Unlike the other two uploads, these log lines show only the real price, not
                    // the original price.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    // With no returned row the line keeps the client's prices and does not count
                    // toward the sheet total.
                    if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                    {
                        DataTable dataTable = dataSet.Tables[0];
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dataTable.Rows[0][0]));
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dataTable.Rows[0][1]));
                        // For example real_prc 1.50 and sub_qty 10 give sub_amt 15.00.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        d_sheet_amt = d_sheet_amt + UtilityHandler.ToDecimalEx(detail.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    #endregion
                }
                    // The client's sheet amount is replaced by the sum of the priced lines.
                    model.master.sheet_amt = d_sheet_amt;
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // On success the repriced list is returned as JSON.
            result.oResult = JsonHelp.ToString<List<ssUpdata>>(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }

     
        #endregion

        #region 批发销售
        /// <summary>
        /// 批发销售单 头部
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSoMaster(PosOrderParam param)
        {
            // The query methods share one flow: check softid, build the SQL text, run it, map the
            // rows and return JSON. On no rows they return error code MS1010 while bResult is
            // still true.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            // Stays false only on the softid check below; every path that reaches the query ends
            // with bResult true.
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strwhere = string.Empty;
            StringBuilder sb = new StringBuilder();
            // The column list feeds DataRowToSoModel; mapping a column that is not selected here
            // would fail there.
            sb.Append(" SELECT sheet_no,voucher_no,branch_no,t1.cust_no,real_amount,total_amount, ");
            sb.Append(" t1.approve_flag,oper_id,T1.sale_man,oper_date,pay_date,coin_no,discount,t1.approve_date,t1.other1,b.sup_name ");
            // An implicit inner join, so a sales sheet whose cust_no has no customer row with
            // supcust_flag 'C' is left out of the results.
            sb.Append(" FROM sm_t_salesheet  T1,bi_t_supcust_info b ");
            sb.Append(" WHERE T1.cust_no=b.supcust_no and b.supcust_flag='C'  ");
            // A blank approve_flag applies no filter. ISNULL makes a sheet with no flag match the
            // value '0'.
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlSafe(param.approve_flag));
            }
           
            //查询是否做过 销售出仓
            sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'D' and T1.sheet_no=T5.voucher_no ) ");
            // Branch filtering is by prefix: "01" matches branch 01 as well as 0101 and 0199.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo));
            }
            // The request field deal_man is matched against the sheet's sale_man column.
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sb.AppendFormat(" and T1.sale_man='{0}'", SqlSafe(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            // The request field sup_no is matched against the sheet's customer number.
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sb.AppendFormat(" and T1.cust_no='{0}'", SqlSafe(param.sup_no));
            }          
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            // The end date is applied only together with a begin date; an endDate sent alone is
            // ignored. Both are compared as text literals that SQL Server converts to match
            // oper_date.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售查询主单 参数sql： " + sb.ToString());
            // The SQL text is logged in full just before it runs, so a failing query can be read
            // from the debug log.
            dataTable = DbHelperSQL.QueryTable(sb.ToString());
            // With no rows, oResult stays unset and only sErrCode carries MS1010, so callers tell
            // "nothing found" from success by checking sErrCode or oResult, not bResult.
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<so_masterResult>>(DataRowToSoModel(dataTable));
            }
            else
            {
                errorEr = ErrorCode.MS1010;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataRow 转成 so_masterResult 实体集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<so_masterResult> DataRowToSoModel(DataTable dts)
        {
            // Maps one model per row in table order.
            List<so_masterResult> list = new List<so_masterResult>();
            so_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new so_masterResult();
                // softid is always set to -3 on output, whatever the row holds.
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // The sheet amount comes from real_amount; total_amount is selected but not
                // mapped.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["real_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dr["cust_no"]);
                model.cust_name = UtilityHandler.ToStringEx(dr["sup_name"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["sale_man"]);
                // A date is parsed only when its text form is non-empty, so an empty column leaves
                // the model's date unset; DateTime.Parse reads the text using the current culture.
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"])!="")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));
                }
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                // The master memo is taken from the other1 column.
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // Every sales master is marked with ret_flag "0".
                model.ret_flag = "0";
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 批发销售单 明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSoDetail(PosOrderParam param)
        {
            // Returns the lines of one sales sheet named by param.sheetNo; a blank sheet number
            // simply matches no rows.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strwhere = string.Empty;
            StringBuilder sb = new StringBuilder();
            // The outer query puts 'S' in front of the resolved memo; when memo is NULL the sum is
            // NULL too, which ToSoDetalModel then replaces with 'S' plus item_no.
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,aa.sale_price,ret_qnty,");
            sb.Append("real_price,sale_money,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,pd_free_qty,cost_price, ");

            // Both amounts use the quantity after the unit conversion in the inner query, rounded
            // to four decimals; for example cost_price 1.25 and sale_qnty 2 give cost_amt 2.5000.
            sb.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.sale_price*sale_qnty) as numeric(18,4))  as org_amt ");
            sb.Append(" from (  ");
            // When the unit row's memo is the literal '基本单位' the unit's own item_no is used in
            // place of the memo.
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo  when '基本单位' then b.item_no else memo end as  memo,barcode,unit_no,a.unit_factor, ");
            // Only on approved sheets (approve_flag '1') are quantities divided by the unit
            // factor. For example, 24 with unit_factor 12 becomes 2.0000, while unapproved sheets
            // keep the stored quantity.
            sb.Append(" a.discount,case approve_flag when '1' then   cast((sale_qnty/a.unit_factor) as numeric(18,4))  else sale_qnty  end as sale_qnty,sale_price, ");
            // ret_qnty gets the same approved-only division as sale_qnty.
            sb.Append(" case approve_flag when '1' then  cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,real_price,sale_money,");

            sb.Append(" a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,approve_date,pd_free_qty,cost_price ");
            // A detail line is matched to a unit row by item_no or memo with the same unit factor;
            // lines with no match stay, with the unit columns NULL.
            sb.Append(" FROM sm_t_salesheet_detail  a left join bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
            // The join to the sheet header supplies the approval columns that the quantity
            // conversion above depends on.
            sb.AppendFormat(" left join sm_t_salesheet c on a.sheet_no=c.sheet_no  WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            // item_subno is looked up by the resolved memo before the 'S' prefix is added, since
            // the prefix is applied only in the outer column list.
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发销售查询明细 参数sql： " + sb.ToString());
            dataTable = DbHelperSQL.QueryTable(sb.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                // Rows are mapped by ToSoDetalModel and serialized to JSON.
                result.oResult = JsonHelp.ToString<List<so_detailResult>>(ToSoDetalModel(dataTable));
            }
            else
            {
                // No lines found reports MS1010 while bResult below is still set to true.
                errorEr = ErrorCode.MS1010;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataRow 转成 so_detailResult 实体集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<so_detailResult> ToSoDetalModel(DataTable dts)
        {
            // Maps each detail row into a line model, keeping the query's row order.
            List<so_detailResult> list = new List<so_detailResult>();
            so_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new so_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // item_id is the 'S'-prefixed memo from the query. When that is empty, 'S' is put
                // in front of the raw item_no, so item_no 1001 gives "S1001".
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                // max_pack and curr_pack both take the line's unit_factor.
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.give_qty = UtilityHandler.ToDecimalEx(dr["pd_free_qty"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // sub_qty holds the quantity after the approved-sheet division, not always the
                // stored quantity.
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["sale_price"]);

                // org_amt is the sale price times that converted quantity, as computed in SQL.
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);

                model.real_prc = UtilityHandler.ToDecimalEx(dr["real_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sale_money"]);
                // valid_date is left unset when the column has no text form.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // ro_qty carries the returned quantity, which the query also divides by the unit
                // factor on approved sheets.
                model.ro_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 批发订货
        /// <summary>
        /// 批发订货单 头部
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSsMaster(PosOrderParam param)
        {
            // Lists approved wholesale orders (trans_no 'S') that the other filters allow.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strwhere = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,coin_code,branch_no,discount,approve_flag,memo,order_status,approve_date  ");
            sb.Append(" FROM co_t_order_main  T1 ");
            // ISNULL makes an order with no approval flag count as '0', so it is excluded; only
            // flag '1' passes.
            sb.Append(" WHERE T1.trans_no = 'S'  AND  ISNULL(T1.approve_flag,'0')='1' ");
            // An order is hidden only when some sales sheet names it as voucher_no and the order's
            // own order_status is '2'; an order with another status stays listed even if a sales
            // sheet refers to it.
            sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM sm_t_salesheet T5 WHERE  T1.sheet_no=T5.voucher_no and T1.order_status ='2') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                // Prefix match: "02" also returns orders of branch 0201.
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // deal_man is matched against order_man on this table.
                sb.AppendFormat(" and T1.order_man='{0}'", SqlSafe(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // sup_no is matched against the order's sup_no column.
                sb.AppendFormat(" and T1.sup_no='{0}'", SqlSafe(param.sup_no));
            }
            // endDate takes effect only when beginDate is also given.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发订货查询主单 参数sql： " + sb.ToString());
            // An empty result sets MS1010 and still returns bResult true with no oResult.
            dataTable = DbHelperSQL.QueryTable(sb.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<ss_masterResult>>(DataRowToSsModel(dataTable));
            }
            else
            {
                errorEr = ErrorCode.MS1010;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataRow 转成 ss_masterResult 实体集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ss_masterResult> DataRowToSsModel(DataTable dts)
        {
            // Maps each order row to an ss_masterResult.
            List<ss_masterResult> list = new List<ss_masterResult>();
            ss_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_masterResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // The order's total_amount becomes sheet_amt.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // The order's sup_no is placed in cust_no, so callers see one customer field
                // across all sheet types.
                model.cust_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                // approve_date is set only when the column has text.
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                // order_type is always "00", while order_flag carries the row's order_status.
                model.order_type = "00";
                model.order_flag =UtilityHandler.ToStringEx(dr["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["memo"]);            
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 批发订货 明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSsDetail(PosOrderParam param)
        {
            // Returns the lines of one wholesale order named by param.sheetNo.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strwhere = string.Empty;
            StringBuilder sb = new StringBuilder();
            // The outer query prefixes the resolved memo with 'S', with the same NULL behaviour as
            // the sales detail query.
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            sb.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price ");
            sb.Append(" from ( ");
            // The unit's memo is replaced by the unit's item_no when it reads '基本单位'.
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            sb.Append(" unit_no,a.unit_factor,a.discount,in_price, sub_amount,t.valid_date,a.other1,a.barcode,");
             // On approved orders real_qty and order_qnty are divided by unit_factor and rounded
             // to four places; unapproved orders keep the stored values.
             sb.Append("  case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,");
            sb.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.source_price ");
            // The inner join to the header limits lines to orders with trans_no 'S' and supplies
            // approve_flag and valid_date.
            sb.Append(" FROM co_t_order_child a inner join co_t_order_main t on t.trans_no = 'S' and t.sheet_no=a.sheet_no  ");
            // Lines with no matching unit row are kept, with their unit columns NULL.
            sb.AppendFormat("  left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            // item_subno is found by the memo before the 'S' prefix.
            sb.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发订货查询明细 参数sql： " + sb.ToString());
            dataTable = DbHelperSQL.QueryTable(sb.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                // Rows are mapped by ToSsDetalModel and serialized.
                result.oResult = JsonHelp.ToString<List<ss_detailResult>>(ToSsDetalModel(dataTable));
            }
            else
            {
                // No lines found yields MS1010 with bResult still true.
                errorEr = ErrorCode.MS1010;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataRow 转成 ss_detailResult 实体集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ss_detailResult> ToSsDetalModel(DataTable dts)
        {
            // Maps order lines into ss_detailResult models.
            List<ss_detailResult> list = new List<ss_detailResult>();
            ss_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // When the prefixed memo is empty, item_id falls back to 'S' plus item_no.
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // sub_qty is the ordered quantity and so_qty, set below, is real_qty; both are
                // already converted on approved orders.
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                // in_price is used as the line's real price and source_price as its original
                // price.
                model.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                // valid_date is parsed only when the column has text.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.so_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 客户退货
        /// <summary>
        /// 客户退货单 头部
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRiMaster(PosOrderParam param)
        {
            // Lists approved customer return records with trans_no 'D'. These are the same records
            // whose voucher_no makes SelectSoMaster hide a sales sheet.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strwhere = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date ");
            sb.Append(" FROM ic_t_inout_store_master T1 ");
            // Only rows whose approval flag is '1' are returned; a missing flag counts as '0'.
            sb.Append(" WHERE T1.trans_no = 'D' AND ISNULL(T1.approve_flag,'0')='1' ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                // Branch filter by prefix, as in the other master queries.
                sb.AppendFormat(" and T1.branch_no like '{0}%'", SqlSafe(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // deal_man is matched directly against this table's deal_man column.
                sb.AppendFormat(" and T1.deal_man='{0}'", SqlSafe(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // sup_no is matched against supcust_no.
                sb.AppendFormat(" and T1.supcust_no='{0}'", SqlSafe(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", SqlSafe(param.sheetNo));
            }
            // The end date is applied only when a begin date is present.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlSafe(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlSafe(param.endDate));
                }
            }
            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 客户退货查询主单 参数sql： " + sb.ToString());
            // An empty result gives MS1010 with bResult true.
            dataTable = DbHelperSQL.QueryTable(sb.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<ri_masterResult>>(DataRowToRiModel(dataTable));
            }
            else
            {
                errorEr = ErrorCode.MS1010;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataRow 转成 ri_masterResult 实体集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ri_masterResult> DataRowToRiModel(DataTable dts)
        {
            // Maps each return header row into a ri_masterResult.
            List<ri_masterResult> list = new List<ri_masterResult>();
            ri_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_masterResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // sheet_amt comes from total_amount; inout_amount is selected but not mapped.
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
                // pay_date is parsed only when the column has text.
                if (dr["pay_date"] != null && UtilityHandler.ToStringEx(dr["pay_date"]) != "")
                {
                    model.pay_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["pay_date"]));
                }
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                // The return's memo is read from other2, not other1 as on sales sheets.
                model.m_memo = UtilityHandler.ToStringEx(dr["other2"]);
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 客户退货单 明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRiDetail(PosOrderParam param)
        {
            // Returns the lines of one customer return record named by param.sheetNo.
            Result result = new Result();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strwhere = string.Empty;
            StringBuilder sb = new StringBuilder();
            // The outer query adds the 'S' prefix to the resolved memo and computes the amounts
            // from the converted quantity.
            sb.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price, ");
            
            // Both amounts use sale_qnty after conversion; for example source_price 4.00 and
            // sale_qnty 3 give org_amt 12.0000.
            sb.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4))  as org_amt  ");
            sb.Append("from (  ");
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as  memo,");
            sb.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price, ");
            // On approved records in_qty is divided by unit_factor and exposed as sale_qnty, while
            // ret_qnty is passed through unchanged.
            sb.Append(" case approve_flag when '1' then   cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price, valid_price,ret_qnty,sub_amount ");
            // The inner join limits lines to records with trans_no 'D'; the left join keeps lines
            // with no matching unit row.
            sb.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'D' and a.sheet_no=t.sheet_no left join bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
            sb.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlSafe(param.sheetNo));
            // item_subno is looked up by the memo before the 'S' prefix.
            sb.Append("  ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + sb.ToString());
            dataTable = DbHelperSQL.QueryTable(sb.ToString());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                // Rows are mapped by ToRiDetalModel and serialized.
                result.oResult = JsonHelp.ToString<List<ri_detailResult>>(ToRiDetalModel(dataTable));
            }
            else
            {
                // No lines found reports MS1010 with bResult still true.
                errorEr = ErrorCode.MS1010;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// DataRow 转成 ri_detailResult 实体集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ri_detailResult> ToRiDetalModel(DataTable dts)
        {
            // Maps return lines into ri_detailResult models.
            List<ri_detailResult> list = new List<ri_detailResult>();
            ri_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_detailResult();
                model.softid = -3;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // Falls back to 'S' plus item_no when the prefixed memo is empty.
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // sub_qty is the converted in_qty, and in_qty below holds the unconverted
                // ret_qnty.
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                // valid_price is the real price and source_price, set below, the original price.
                model.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                // valid_date is left unset when the column has no text.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                list.Add(model);
            }
            return list;
        }
        #endregion

        #region 赠送
        /// <summary>
        /// 赠送
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSaleGive(SaleGiveParam param)
        {
            // Asks pr_sale_give_move, once per requested item, which gifts apply, and groups the
            // returned rows under that item.
            Result result = new Result();
            List<pos_giftResult> list = new List<pos_giftResult>();
            // bResult starts true, so a call where no item gets any gift rows still succeeds, with
            // no oResult and no message.
            result.bResult = true;
            StringBuilder sb = new StringBuilder();
            GiveItemInfo iteminfo;
            SaleGiveItemResult item = null;
            if (param ==null ||  param.softid !=-3)
            {
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            List<SaleGiveItemResult> itemlist = new List<SaleGiveItemResult>();
            // Items are handled in request order. A procedure error on any item ends the call, and
            // the gift lists gathered for earlier items are dropped.
            foreach (var x in param.give_item)
            {
                iteminfo = null;
          
                // The values are sent with declared sizes; longer branch, customer or item strings
                // are cut to those sizes.
                SqlParameter[] parameters = {
					new SqlParameter("@v_branch",SqlDbType.VarChar,6),
					new SqlParameter("@v_cust_no",SqlDbType.VarChar,8),
					new SqlParameter("@v_item_no",SqlDbType.VarChar,13),
					new SqlParameter("@v_sale_qty",SqlDbType.Decimal,14)
					};
                parameters[0].Value = param.branch_no;
                parameters[1].Value = param.cust_no;
                parameters[2].Value = x.item_no;
                parameters[3].Value = x.qty;
             
                string errmsg = string.Empty;
                // This overload reports a procedure failure through errmsg rather than by throwing
                // here.
                DataSet ds = DbHelperSQL.RunProcedure("pr_sale_give_move", parameters, "table1", out errmsg);
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    // Strips the "server:" prefix in both the plain and full-width colon forms,
                    // then removes all whitespace; for example "server: no stock" becomes
                    // "nostock".
                    errmsg = errmsg.Replace("server:", "");
                    errmsg = errmsg.Replace("server：", "");
                    errmsg = System.Text.RegularExpressions.Regex.Replace(errmsg, @"\s", "");
                    result.bResult = false;
                    result.errMsg = errmsg;
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                // An item whose procedure call returns no rows is skipped, so the result lists
                // only items that have gifts.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        item = new SaleGiveItemResult();
                        // The item name in the result comes from the request, not from the
                        // procedure.
                        item.item_name = x.item_name;
                        item.item_no = x.item_no;
                        item.give_item_list = new List<GiveItemInfo>();
                        // Each returned row becomes one gift entry under the requested item, in
                        // procedure order.
                        foreach (DataRow giveitem in dt.Rows)
                        {//item_name,item_no,give_price,give_qty,base_num,select_num,detail_addout_amt   
                            iteminfo = new GiveItemInfo();
                            iteminfo.item_name = UtilityHandler.ToStringEx(giveitem["item_name"]);
                            iteminfo.item_no = UtilityHandler.ToStringEx(giveitem["item_no"]);
                            iteminfo.give_price = UtilityHandler.ToDecimalEx(giveitem["give_price"]);
                            iteminfo.give_qty = UtilityHandler.ToDecimalEx(giveitem["give_qty"]);
                            iteminfo.base_num = UtilityHandler.ToDecimalEx(giveitem["base_num"]);
                            iteminfo.select_num = UtilityHandler.ToDecimalEx(giveitem["select_num"]);
                            iteminfo.detail_addout_amt = UtilityHandler.ToDecimalEx(giveitem["detail_addout_amt"]);
                            item.give_item_list.Add(iteminfo);
                        }
                        itemlist.Add(item);
                    }
                }
            }
            // oResult and the completion message are set only when at least one item produced gift
            // rows.
            if (itemlist !=null && itemlist.Count>0)
            {
                result.oResult = JsonHelp.ToString<List<SaleGiveItemResult>>(itemlist);
                result.bResult = true;
                result.errMsg = "获取完成";
            }
            return result;
        }
        #endregion

        #region 客户额度检查
        /// <summary>
        ///客户额度检查
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckCustCreditamt(CheckCustCreditamtParam param)
        {
            // Sends the request's credit item to xcx_dwt_pr_check_cust_creditamt as JSON and
            // returns the customer's arrears and credit figures.
            Result result = new Result();
            List<pos_giftResult> list = new List<pos_giftResult>();
            result.bResult = true;
            StringBuilder sb = new StringBuilder();
            SaleItemCreditamtResult item = null;
            if (param == null || param.softid != -3)
            {
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            item = null;
            // Size -1 declares the parameter as varchar(max), so the serialized JSON is not cut.
            SqlParameter[] parameters = {
					new SqlParameter("@json_parm",SqlDbType.VarChar,-1)
					};
            parameters[0].Value = JsonHelp.ToString<SaleItemCreditamt>(param.creditamt_item);
            string errmsg = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_check_cust_creditamt", parameters, "table1", out errmsg);
            // When the procedure reports no error, an item is always returned, even when no rows
            // come back; its fields then keep their default values.
            if (string.IsNullOrWhiteSpace(errmsg))
            {
                item = new SaleItemCreditamtResult();
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        // Each row overwrites the same item, so with several rows the last row's
                        // values are the ones returned.
                        foreach (DataRow x in dt.Rows)
                        {//arrears_amt,credit_amt,data
                            item.arrears_amt = UtilityHandler.ToDecimalEx(x["arrears_amt"]);
                            item.credit_amt = UtilityHandler.ToDecimalEx(x["credit_amt"]);
                            item.data = UtilityHandler.ToStringEx(x["data"]);
                        }
                    }
                }
                result.oResult = JsonHelp.ToString<SaleItemCreditamtResult>(item);
                result.bResult = true;
                result.errMsg = "获取完成";
            }
            else
            {
                // A procedure error is returned exactly as reported, without the prefix and
                // whitespace stripping used in SelectSaleGive.
                result.bResult = false;
                result.errMsg = errmsg;
            }
            return result;
        }
        #endregion


        #region 不存在此接口
        /// <summary>
        /// 不存在此接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPfCustNotSale(CustNotSaleParam param)
        {
            // Every call throws NotImplementedException, so callers must not route requests to
            // this method.
            throw new NotImplementedException("不存在此接口");
        }
        #endregion
    }
}
