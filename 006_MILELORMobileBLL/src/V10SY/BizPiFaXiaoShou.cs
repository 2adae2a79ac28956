/*
 * Serves a mobile client's wholesale documents: sales sheets, customer returns and confirmed
 * wholesale orders. Three upload methods reprice every detail line through the stored procedure
 * Pr_GetTransPrice, rebuild each sheet total and return the changed input as JSON. Six query
 * methods build SQL text from PosOrderParam filters and hand the rows to public mapping methods
 * that fill master or detail result models. SelectSaleGive asks pr_sale_give_move for the gift
 * items of each requested item. The upload, query and gift methods stop unless softid equals -2,
 * and the only instance state is errorEr, which the query methods set before copying it into
 * sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// 批发销售 app上传单据类
    /// </summary>
    public class BizPiFaXiaoShou : IPiFaXiaoShou
    {
        /// <summary>
        /// Written only by the six query methods when their query returns no rows, and never reset,
        /// so it keeps the last code set on this instance. Its integer value is what callers see in
        /// sErrCode.
        /// </summary>
        private ErrorCode errorEr; // 错误code

        /// <summary>
        /// 对拼入SQL字符串常量的值做转义
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批发销售 上传
        /// </summary>
        /// <param name="models">批发销售上传集合类</param>
        /// <returns></returns>
        public override Result SelectSoMasterAndDetail(List<soUpdata> models)
        {
            // Works in place on the uploaded list. For each sheet it checks softid, then reprices
            // each detail line, then writes the new sheet total, and finally serializes the whole
            // list. Any failed check returns at once with only errMsg set. oResult stays unset, so
            // lines already repriced on earlier sheets are not sent back.
            Result result = new Result();
            // Declared once but replaced for every detail line, so no SqlParameter object goes
            // into two RunProcedure calls.
            SqlParameter[] parameters = null; // 存储过程执行参数

            foreach (soUpdata model in models)
            {
                // The check runs per sheet inside the loop. With sheets [valid, invalid], the
                // first one is already repriced when the second one causes the early return.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [so_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                // Reset for each sheet, so each master's total sums only its own lines.
                decimal sheetAmt = 0; // 合计金额
                // All price lookups for the sheet use the branch and cust_no of the master, not
                // any value carried on the detail line.
                string branchNo = model.master.branch_no;

                // model.detail must not be null. With an empty list, no procedure runs and
                // sheet_amt becomes 0.
                foreach (so_detail detailModel in model.detail)
                {
                    // 解 联系单位 ， 商品

                    bi_t_item_infoResult itemInfo = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detailModel.item_id);

                    // 判断要写入的记录是否存在
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        // The first item that GetInfo cannot find, or that has no item_subno, ends
                        // the whole upload. Sheets after it are not looked at.
                        result.errMsg = "批发销售单 与其关联的商品ID:" + detailModel.item_id + " 不存在!";

                        return result;
                    }
                    // Size limits the text sent for the VarChar parameters: 30, 4, 10, 13 and 100
                    // characters in order. A longer branch_no or cust_no goes to the procedure cut
                    // to that length.
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
					 };
                    // The uploaded pack size becomes the unit factor argument, unless the prefix
                    // rule below replaces it.
                    decimal max_pack = MILELOR.Utility.UtilityHandler.ToDecimalEx(detailModel.max_pack);
                    // The length test keeps Substring from throwing on a one-character id. For
                    // example, item_id "PK01" with max_pack 12 sends 1, while "P" keeps 12.
                    if ((detailModel.item_id.Length >= 2) && (detailModel.item_id.Substring(0, 2) == "PK"))
                    {
                        max_pack = 1;
                    }
                    // The first argument names the sheet kind. This method sends "so", and the
                    // return and order uploads send "ri" and "ss". The other arguments are built
                    // the same way in all three methods.
                    parameters[0].Value = "so";
                    parameters[1].Value = branchNo;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detailModel.item_id;
                    parameters[4].Value = max_pack;
                    parameters[5].Value = detailModel.zk_rate;
                    // The same constant "/1" is passed as @ac_otherarg by all three upload
                    // methods.
                    parameters[6].Value = "/1";
                    // The procedure's first result table, named "table1", carries the prices.
                    // Column 0 is the original price and column 1 is the real price.
                    DataSet ds1 = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detailModel.item_id + " ； detail.org_prc =" + detailModel.org_prc + "; detail.real_prc =" + detailModel.real_prc);
                    // This exec text is written only to the debug log so the call can be rerun by
                    // hand. The actual call uses the parameter array above.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'so','" + branchNo + "','" + model.master.cust_no + "','" + detailModel.item_id + "'," + max_pack + "," + detailModel.zk_rate + ",'/1'");


                    // If the procedure returns no table or no row, the line keeps the prices and
                    // sub_amt the client uploaded, but that line is not added to sheetAmt.
                    // sheet_amt can then be lower than the sum of the returned lines.
                    if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                    {
                        DataTable ds1DT = ds1.Tables[0];
                        // Only the first returned row is read, and extra rows are ignored.
                        // Decimal.Parse throws on text that is not a number, and that exception
                        // leaves the method, so the whole upload fails.
                        detailModel.org_prc = Decimal.Parse(UtilityHandler.ToStringEx(ds1DT.Rows[0][0]));
                        detailModel.real_prc = Decimal.Parse(UtilityHandler.ToStringEx(ds1DT.Rows[0][1]));

                        // 重新计算明细 --小计
                        detailModel.sub_amt = UtilityHandler.ToDecimalEx(detailModel.real_prc) *
                            UtilityHandler.ToDecimalEx(detailModel.sub_qty);
                        // 合计
                        sheetAmt += UtilityHandler.ToDecimalEx(detailModel.sub_amt);
                    }
                    // Logged after any repricing, so log entries 4 and 5 show each line's prices
                    // before and after the procedure.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detailModel.item_id + " ； detail.org_prc =" + detailModel.org_prc + "; detail.real_prc =" + detailModel.real_prc);
                }
                // Replaces whatever total the client sent. For example, lines of 2.5 × 4 and 1.2 ×
                // 10 give 10 + 12 = 22.
                model.master.sheet_amt = sheetAmt;
            }

            // The mutated input list is returned as the result, not a copy. The client gets its
            // own sheets back with the server prices, subtotals and totals.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 客户退货 上传
        /// </summary>
        /// <param name="models">客户退货上传集合类</param>
        /// <returns></returns>
        public override Result SelectRiMasterAndDetail(List<riUpdata> models)
        {
            // Follows the same flow as the sales upload, but with sheet kind "ri" and
            // return-specific error text. It also logs the client's sheet_amt before and after the
            // recalculation. A line with no price row keeps its uploaded prices and is left out of
            // the new total, in the same way as the sales upload.
            Result result = new Result();
            SqlParameter[] parameters = null; // 存储过程执行参数

            foreach (riUpdata model in models)
            {
                // Checked per sheet, so sheets earlier in the list may already be repriced when a
                // later sheet fails this check.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ri_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);

                decimal sheetAmt = 0; // 合计金额
                string branchNo = model.master.branch_no;
                // Log entry 3 records the uploaded total, and log entry 6 records the recalculated
                // one. Together they show how much the server changed.
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (ri_detail detailModel in model.detail)
                {
                    // 解 联系单位 ， 商品

                    bi_t_item_infoResult itemInfo = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detailModel.item_id);

                    // 判断要写入的记录是否存在
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        // Returns on the first unknown item. oResult stays unset and the changes
                        // already made are not sent back.
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detailModel.item_id + " 不存在!";

                        return result;
                    }
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
					 };
                    // The unit factor comes from the uploaded pack size. A "PK" prefix replaces it
                    // with 1 below, exactly as in the sales upload.
                    decimal max_pack = MILELOR.Utility.UtilityHandler.ToDecimalEx(detailModel.max_pack);
                    if ((detailModel.item_id.Length >= 2) && (detailModel.item_id.Substring(0, 2) == "PK"))
                    {
                        max_pack = 1;
                    }
                    // "ri" selects the return pricing case in Pr_GetTransPrice. The remaining
                    // arguments match the sales upload.
                    parameters[0].Value = "ri";
                    parameters[1].Value = branchNo;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detailModel.item_id;
                    parameters[4].Value = max_pack;
                    parameters[5].Value = detailModel.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds1 = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ri','" + branchNo + "','" + model.master.cust_no + "','" + detailModel.item_id + "'," + max_pack + "," + detailModel.zk_rate + ",'/1'");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detailModel.item_id + " ； detail.org_prc =" + detailModel.org_prc + "; detail.real_prc =" + detailModel.real_prc);
                    // Only a non-empty first table changes the line. Otherwise the line keeps what
                    // the client sent and adds nothing to sheetAmt.
                    if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                    {
                        DataTable ds1DT = ds1.Tables[0];
                        // Column 0 becomes org_prc and column 1 becomes real_prc. Text that does
                        // not parse as a decimal throws and ends the upload.
                        detailModel.org_prc = Decimal.Parse(UtilityHandler.ToStringEx(ds1DT.Rows[0][0]));
                        detailModel.real_prc = Decimal.Parse(UtilityHandler.ToStringEx(ds1DT.Rows[0][1]));

                        // 重新计算明细 --小计
                        detailModel.sub_amt = UtilityHandler.ToDecimalEx(detailModel.real_prc) *
                            UtilityHandler.ToDecimalEx(detailModel.sub_qty);
                        // 合计
                        sheetAmt += UtilityHandler.ToDecimalEx(detailModel.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detailModel.item_id + " ； detail.org_prc =" + detailModel.org_prc + "; detail.real_prc =" + detailModel.real_prc);
                }
                // Written after the detail loop has finished, so the total covers exactly the
                // lines that received a price row.
                model.master.sheet_amt = sheetAmt;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 批发订货确认 上传
        /// </summary>
        /// <param name="models">批发订货确认上传集合类</param>
        /// <returns></returns>
        public override Result SelectSsMasterAndDetail(List<ssUpdata> models)
        {
            // Follows the same flow as the sales upload for order confirmations, with sheet kind
            // "ss". As in the return upload, a line without a price row keeps its uploaded values
            // and is left out of the total.
            Result result = new Result();
            SqlParameter[] parameters = null; // 存储过程执行参数

            foreach (ssUpdata model in models)
            {
                // A sheet with a null master or a softid other than -2 stops the method. Sheets
                // processed before it stay changed in memory only.
                if (model.master == null || model.master.softid != -2)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ss_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal sheetAmt = 0;
                string branchNo = model.master.branch_no;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (ss_detail detailModel in model.detail)
                {
                    // 解 联系单位 ， 商品

                    bi_t_item_infoResult itemInfo = new MILELOR.Mobile.BLL.BizGoods().GetInfo(detailModel.item_id);

                    // 判断要写入的记录是否存在
                    if (itemInfo == null || itemInfo.item_subno == null)
                    {
                        // Returns on the first item that cannot be found, and leaves oResult
                        // unset.
                        result.errMsg = "批发订货单 与其关联的商品ID:" + detailModel.item_id + " 不存在!";

                        return result;
                    }
                    parameters = new SqlParameter[]{
                        new SqlParameter("@ac_trans_no", SqlDbType.VarChar,30),
                        new SqlParameter("@ac_branch_no", SqlDbType.VarChar,4),
                        new SqlParameter("@ac_supcustbranch", SqlDbType.VarChar,10),
                        new SqlParameter("@ac_item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@an_unit_factor", SqlDbType.Decimal,8),
                        new SqlParameter("@an_discount", SqlDbType.Decimal,18),
                        new SqlParameter("@ac_otherarg", SqlDbType.VarChar,100)
					 };

                    decimal max_pack = MILELOR.Utility.UtilityHandler.ToDecimalEx(detailModel.max_pack);
                    // A "PK" prefix forces a unit factor of 1. Ids shorter than two characters
                    // skip the test.
                    if ((detailModel.item_id.Length >= 2) && (detailModel.item_id.Substring(0, 2) == "PK"))
                    {
                        max_pack = 1;
                    }

                    // "ss" is the sheet kind for order confirmation. The other six arguments are
                    // set exactly as in the two other upload methods.
                    parameters[0].Value = "ss";
                    parameters[1].Value = branchNo;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detailModel.item_id;
                    parameters[4].Value = max_pack;
                    parameters[5].Value = detailModel.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet ds1 = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ss','" + branchNo + "','" + model.master.cust_no + "','" + detailModel.item_id + "'," + max_pack + "," + detailModel.zk_rate + ",'/1'");
                    // Unlike the other two uploads, this log line records only real_prc, not
                    // org_prc.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detailModel.item_id + "; detail.real_prc =" + detailModel.real_prc);
                    if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0)
                    {
                        DataTable ds1DT = ds1.Tables[0];
                        detailModel.org_prc = Decimal.Parse(UtilityHandler.ToStringEx(ds1DT.Rows[0][0]));
                        detailModel.real_prc = Decimal.Parse(UtilityHandler.ToStringEx(ds1DT.Rows[0][1]));

                        // 重新计算明细 --小计
                        detailModel.sub_amt = UtilityHandler.ToDecimalEx(detailModel.real_prc) *
                            UtilityHandler.ToDecimalEx(detailModel.sub_qty);
                        // 合计
                        sheetAmt += UtilityHandler.ToDecimalEx(detailModel.sub_amt);
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detailModel.item_id + "; detail.real_prc =" + detailModel.real_prc);
                }
                // Overwrites the client's order total with the sum of the repriced lines.
                model.master.sheet_amt = sheetAmt;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 批发销售查询主单
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectSoMaster(PosOrderParam param)
        {
            // Lists sales sheets from sm_t_salesheet that match the optional filters. Sheets named
            // as voucher_no by an inout master with trans_no 'D' are left out; that trans_no is
            // the one SelectRiMaster lists as customer returns. bResult ends true even when
            // nothing matches, so an empty result is signalled only by sErrCode.
            Result response = new Result();

            DataTable dt = new DataTable();
            response.bResult = false;
            // A null param or a missing softid fails here first. This also keeps the later param
            // property reads from running on null.
            if (param == null || (!param.softid.HasValue || param.softid.Value != -2))
            {
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return response;
            }

            string sql = string.Empty;

            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT sheet_no,voucher_no,branch_no,cust_no,real_amount,total_amount,del_flag, ");
            sb.Append(" approve_flag,oper_id,sale_man,oper_date,pay_date,coin_no,discount,approve_date,other1 ");
            sb.Append(" FROM sm_t_salesheet T1 ");
            sb.Append(" WHERE  ");
            // The filter is built as a fixed WHERE clause, and each optional condition below is
            // appended with AND.
            sb.Append("  NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'D' and T1.sheet_no=T5.voucher_no ) ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                // ISNULL turns a null approve_flag into '0'. A filter value of '0' therefore also
                // matches sheets whose flag was never set.
                sb.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSqlValue(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string tep_bno = param.branchNo; // 客户端现在传送的机构ID一定是最顶层的机构ID
                // This is a prefix match. For example, branchNo "01" matches branch_no "01",
                // "0101" and "012".
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSqlValue(tep_bno));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // The request field deal_man is compared with the sale_man column.
                sb.AppendFormat(" and T1.sale_man='{0}'", EscapeSqlValue(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSqlValue(param.oper_id));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The request field sup_no is compared with the sheet's cust_no column.
                sb.AppendFormat(" and T1.cust_no='{0}'", EscapeSqlValue(param.sup_no));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSqlValue(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // endDate is applied only when beginDate is present, so an endDate on its own is
                // ignored. Both bounds are inclusive, and the text is left to SQL Server to
                // convert when it compares against oper_date.
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售查询主单 参数sql： " + sb.ToString());

            // The SQL text built above is the full query. The filter values are inside it, and no
            // parameters are sent.
            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                response.oResult = JsonHelp.ToString(this.DataRowToSoModel(dt));
            }
            else
            {
                // An empty or null table leaves oResult unset and reports the "no matching result"
                // code.
                this.errorEr = ErrorCode.无符合查询结果;

                response.sErrCode = ((int)this.errorEr).ToString();
            }

            response.bResult = true;

            return response;
        }

        /// <summary>
        /// Builds one so_masterResult per row. real_amount becomes sheet_amt, sale_man becomes
        /// deal_man and other1 becomes m_memo. softid is set to -2 and ret_flag to "0" on every
        /// row, whatever the data holds. Every column read here is in SelectSoMaster's select list,
        /// and a column missing from the table would make the indexer throw.
        /// </summary>
        public List<so_masterResult> DataRowToSoModel(DataTable dts)
        {
            List<so_masterResult> sms = new List<so_masterResult>();

            so_masterResult model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new so_masterResult();
                model.softid = -2;

                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["real_amount"]); // sm_t_salesheet 表里的real_amount
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dr["cust_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["sale_man"]);
                // The date is read back as text and parsed with DateTime.Parse using the current
                // culture. Blank text leaves oper_date at its default.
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
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // ret_flag is not read from the row. It is set to "0" for every sales master.
                model.ret_flag = "0";
                model.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);

                sms.Add(model);
            }

            return sms;
        }

        /// <summary>
        /// 批发销售查询明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectSoDetail(PosOrderParam param)
        {
            // Reads the lines of a single sales sheet. The inner query joins the master, to get
            // approve_flag, and the unit table, matched on item_no or memo and the same
            // unit_factor. On approved sheets, quantities are divided by unit_factor: for example,
            // sale_qnty 24 with factor 12 gives 2.0000. cost_amt and org_amt are computed from
            // that quantity and rounded to numeric(18,4). When the unit's memo is '基本单位', the
            // unit's item_no is used instead, and the outer query prefixes it with 'S' and looks
            // up item_subno through it.
            Result response = new Result();

            DataTable dt = new DataTable();
            response.bResult = false;
            if (param == null || (!param.softid.HasValue || param.softid.Value != -2))
            {
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return response;
            }

            string sql = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,aa.sale_price,ret_qnty,");
            sb.Append("real_price,sale_money,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,gif_qty,cost_price, ");
            sb.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.sale_price*sale_qnty) as numeric(18,4)) as org_amt,real_nprice,sub_namt,tax_amt,sale_tax   ");
            sb.Append(" from (  ");
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo when '基本单位' then b.item_no else memo end as memo,barcode,unit_no,a.unit_factor, ");
            sb.Append(" a.discount,case approve_flag when '1' then   cast((sale_qnty/a.unit_factor) as numeric(18,4))  else sale_qnty  end as sale_qnty,sale_price, ");
            sb.Append(" case approve_flag when '1' then  cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,real_price,sale_money,");
            sb.Append(" a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,a.approve_date,gif_qty,cost_price,a.real_nprice,a.sub_namt,a.tax_amt,a.sale_tax ");
            sb.Append(" FROM sm_t_salesheet_detail a inner join sm_t_salesheet t on t.sheet_no=a.sheet_no  left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
            // sheetNo is not checked for empty text, and a null value is written as ''.
            sb.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSqlValue(param.sheetNo));
            sb.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发销售查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // The mapper receives every row. It turns a null prefixed memo back into an id
                // built from item_no.
                response.oResult = JsonHelp.ToString(this.ToSoDetalModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.无符合查询结果;

                response.sErrCode = ((int)this.errorEr).ToString();
            }

            response.bResult = true;

            return response;
        }

        /// <summary>
        /// Builds one so_detailResult per row. The item id comes from the prefixed memo, or else
        /// from 'S' plus item_no. unit_factor fills both max_pack and curr_pack, sale_money becomes
        /// sub_amt and ret_qnty becomes ro_qty. Quantities keep the unit conversion the query
        /// applied.
        /// </summary>
        public List<so_detailResult> ToSoDetalModel(DataTable dts)
        {
            List<so_detailResult> sms = new List<so_detailResult>();

            so_detailResult model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new so_detailResult();
                model.softid = -2;

                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                // In SQL Server, 'S' + NULL gives NULL under the default concatenation setting, so
                // an unmatched memo arrives as blank and the id is built here instead.
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    // A char plus a string concatenates as text. For example, item_no "1001"
                    // becomes "S1001", the same form the query gives matched memos.
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.give_qty = UtilityHandler.ToDecimalEx(dr["gif_qty"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["sale_price"]); // 原价
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.real_prc = UtilityHandler.ToDecimalEx(dr["real_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sale_money"]);
                // The DataRow indexer returns DBNull.Value, not null, and DBNull.ToString() is
                // empty text. It is the empty-text test that skips missing dates.
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToString());
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.ro_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]); // 成本额
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                model.sale_tax = UtilityHandler.ToDecimalEx(dr["sale_tax"]);
                sms.Add(model);
            }

            return sms;
        }

        /// <summary>
        /// 批发订货查询主单
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectSsMaster(PosOrderParam param)
        {
            // Lists approved wholesale orders from co_t_order_main with trans_no 'S'. Unlike the
            // sales query, this one offers no approve_flag filter. Order status '2' sits inside
            // the NOT EXISTS subquery, so only orders with status '2' that a sales sheet names as
            // voucher_no are dropped. Orders with any other status are listed even when a sales
            // sheet refers to them.
            Result response = new Result();

            DataTable dt = new DataTable();
            response.bResult = false;
            if (param == null || (!param.softid.HasValue || param.softid.Value != -2))
            {
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return response;
            }

            string sql = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,coin_code,branch_no,discount,approve_flag,memo,order_status,approve_date,del_flag  ");
            sb.Append(" FROM co_t_order_main  T1 ");
            sb.Append(" WHERE T1.trans_no = 'S' AND  ISNULL(T1.approve_flag,'0')='1' ");
            sb.Append(" AND NOT EXISTS( SELECT voucher_no FROM sm_t_salesheet T5 WHERE  T1.sheet_no=T5.voucher_no  and T1.order_status ='2') ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string tep_bno = param.branchNo; // 客户端现在传送的机构ID一定是最顶层的机构ID
                // Prefix match on branch_no: a top-level branch number also returns the branches
                // whose numbers start with it.
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSqlValue(tep_bno));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // The request field deal_man is compared with order_man on orders.
                sb.AppendFormat(" and T1.order_man='{0}'", EscapeSqlValue(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSqlValue(param.oper_id));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // For orders, the request field sup_no is compared with the sup_no column.
                sb.AppendFormat(" and T1.sup_no='{0}'", EscapeSqlValue(param.sup_no));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSqlValue(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                // As in the sales query, the upper date bound is applied only when a lower bound
                // is given.
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发订货查询主单 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                response.oResult = JsonHelp.ToString(this.DataRowToSsModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.无符合查询结果;

                response.sErrCode = ((int)this.errorEr).ToString();
            }

            response.bResult = true;

            return response;
        }

        /// <summary>
        /// Builds one ss_masterResult per order row. total_amount becomes sheet_amt, sup_no becomes
        /// cust_no, order_man becomes deal_man and order_status becomes order_flag. order_type is
        /// fixed at "00" and softid at -2. Orders carry no pay_date, so that field stays at its
        /// default.
        /// </summary>
        public List<ss_masterResult> DataRowToSsModel(DataTable dts)
        {
            List<ss_masterResult> sms = new List<ss_masterResult>();

            ss_masterResult model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_masterResult();
                model.softid = -2;

                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]); // co_t_order_main表里的total_amount
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.cust_no = UtilityHandler.ToStringEx(dr["sup_no"]);
                model.deal_man = UtilityHandler.ToStringEx(dr["order_man"]);
                if (dr["oper_date"] != null && UtilityHandler.ToStringEx(dr["oper_date"]) != "")
                {
                    model.oper_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["oper_date"]));
                }
                if (dr["approve_date"] != null && UtilityHandler.ToStringEx(dr["approve_date"]) != "")
                {
                    model.approve_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["approve_date"]));
                }
                // order_type is not read from the row. Every order gets "00".
                model.order_type = "00";
                model.order_flag = UtilityHandler.ToStringEx(dr["order_status"]); // 订单状态
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["memo"]);
                model.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);
                sms.Add(model);
            }

            return sms;
        }

        /// <summary>
        /// 批发订货查询明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectSsDetail(PosOrderParam param)
        {
            // Reads the lines of a single order from co_t_order_child joined to its 'S' master. On
            // approved orders, both real_qty and order_qnty are divided by unit_factor. memo comes
            // from the unit table; when no unit row matches it is NULL, and the mapper then builds
            // the id from item_no. in_price, source_price and the tax columns pass through
            // unchanged.
            Result response = new Result();

            DataTable dt = new DataTable();
            response.bResult = false;
            if (param == null || (!param.softid.HasValue || param.softid.Value != -2))
            {
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return response;
            }

            string sql = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            sb.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax_rate ");
            sb.Append(" from ( ");
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            sb.Append(" unit_no,a.unit_factor,a.discount,in_price, sub_amount,a.valid_date,a.other1,a.barcode,a.source_price,a.real_nprice,a.sub_namt,");
            sb.Append("  case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,");
            sb.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.tax_amt,a.tax_rate  ");
            sb.Append(" FROM co_t_order_child a inner join co_t_order_main t on t.trans_no = 'S' and t.sheet_no=a.sheet_no   ");
            // The unit table is left-joined on item_no or memo together with the same unit_factor,
            // so a line with no matching unit still appears, just without a memo.
            sb.AppendFormat(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  WHERE a.sheet_no='{0}' ", EscapeSqlValue(param.sheetNo));
            sb.Append("  ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发订货查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                response.oResult = JsonHelp.ToString(this.ToSsDetalModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.无符合查询结果;

                response.sErrCode = ((int)this.errorEr).ToString();
            }

            response.bResult = true;

            return response;
        }

        /// <summary>
        /// Maps order lines. order_qnty becomes sub_qty, real_qty becomes so_qty, in_price becomes
        /// real_prc and source_price becomes org_prc. Unlike the sales and return mappers, it fills
        /// no cost fields and no voucher fields.
        /// </summary>
        public List<ss_detailResult> ToSsDetalModel(DataTable dts)
        {
            List<ss_detailResult> sms = new List<ss_detailResult>();

            ss_detailResult model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_detailResult();
                model.softid = -2;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                model.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                if (dr["valid_date"] != null && dr["valid_date"].ToString() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToString());
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.so_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                model.tax_rate = UtilityHandler.ToDecimalEx(dr["tax_rate"]);
                sms.Add(model);
            }

            return sms;
        }

        /// <summary>
        /// 客户退货查询主单
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectRiMaster(PosOrderParam param)
        {
            // Lists approved customer returns from ic_t_inout_store_master with trans_no 'D',
            // using the same optional filters as the other master queries. Here deal_man and
            // sup_no are compared with deal_man and supcust_no.
            Result response = new Result();

            DataTable dt = new DataTable();
            response.bResult = false;
            if (param == null || (!param.softid.HasValue || param.softid.Value != -2))
            {
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return response;
            }

            string sql = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag  ");
            sb.Append(" FROM ic_t_inout_store_master  T1 ");
            sb.Append(" WHERE T1.trans_no = 'D' AND  ISNULL(T1.approve_flag,'0')='1' ");
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string tep_bno = param.branchNo; // 客户端现在传送的机构ID一定是最顶层的机构ID
                sb.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSqlValue(tep_bno));
            }

            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sb.AppendFormat(" and T1.deal_man='{0}'", EscapeSqlValue(param.deal_man));
            }

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and T1.oper_id='{0}'", EscapeSqlValue(param.oper_id));
            }

            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // Returns store the customer in supcust_no, so the request field sup_no is matched
                // there.
                sb.AppendFormat(" and T1.supcust_no='{0}'", EscapeSqlValue(param.sup_no));
            }

            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sb.AppendFormat(" and T1.sheet_no='{0}'", EscapeSqlValue(param.sheetNo));
            }

            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sb.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSqlValue(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sb.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSqlValue(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 客户退货查询主单 参数sql： " + sb.ToString());

            // As in the other master queries, a null or empty table sets the "no result" code, and
            // bResult is still set to true.
            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                response.oResult = JsonHelp.ToString(this.DataRowToRiModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.无符合查询结果;

                response.sErrCode = ((int)this.errorEr).ToString();
            }

            response.bResult = true;

            return response;
        }

        /// <summary>
        /// Builds one ri_masterResult per row. total_amount becomes sheet_amt, supcust_no becomes
        /// cust_no and other2 becomes m_memo. voucher_no is copied, which links a return to a sales
        /// sheet, and softid is set to -2.
        /// </summary>
        public List<ri_masterResult> DataRowToRiModel(DataTable dts)
        {
            List<ri_masterResult> sms = new List<ri_masterResult>();

            ri_masterResult model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_masterResult();
                model.softid = -2;

                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]); // ic_t_inout_store_master表里的total_amount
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

                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["other2"]);
                model.del_flag = UtilityHandler.ToStringEx(dr["del_flag"]);

                sms.Add(model);
            }

            return sms;
        }

        /// <summary>
        /// 客户退货查询明细
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns></returns>
        public override Result SelectRiDetail(PosOrderParam param)
        {
            // Reads the lines of a single return. in_qty is renamed sale_qnty and, on approved
            // returns, divided by unit_factor, while ret_qnty passes through without conversion.
            // cost_amt and org_amt multiply cost_price and source_price by the converted sale_qnty
            // and round to four decimals. For example, 10.5 × 2 gives 21.0000.
            Result response = new Result();

            DataTable dt = new DataTable();
            response.bResult = false;
            if (param == null || (!param.softid.HasValue || param.softid.Value != -2))
            {
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return response;
            }

            string sql = string.Empty;

            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sb.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno,cost_price,  ");
            sb.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax  ");
            sb.Append("from ( ");
            sb.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo  when '基本单位' then b.item_no else b.memo end as memo,");
            sb.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price, ");
            sb.Append("case approve_flag when '1' then   cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price, valid_price,ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax_amt,a.tax ");
            sb.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'D' and a.sheet_no=t.sheet_no left join  bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor  ");
            // sheetNo goes straight into the filter. Empty or null text gives a.sheet_no=''.
            sb.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSqlValue(param.sheetNo));
            sb.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
            Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + sb.ToString());

            dt = DbHelperSQL.QueryTable(sb.ToString());

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                response.oResult = JsonHelp.ToString(this.ToRiDetalModel(dt));
            }
            else
            {
                this.errorEr = ErrorCode.无符合查询结果;

                response.sErrCode = ((int)this.errorEr).ToString();
            }

            response.bResult = true;

            return response;
        }

        /// <summary>
        /// Maps return lines. sale_qnty (from in_qty) becomes sub_qty, ret_qnty becomes in_qty,
        /// valid_price becomes real_prc and source_price becomes org_prc. Cost, voucher and tax
        /// columns are copied one to one. Missing memos fall back to 'S' plus item_no, as in the
        /// other detail mappers.
        /// </summary>
        public List<ri_detailResult> ToRiDetalModel(DataTable dts)
        {
            List<ri_detailResult> sms = new List<ri_detailResult>();

            ri_detailResult model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_detailResult();
                model.softid = -2;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    // A char plus a string concatenates as text. For example, item_no "2002" gives
                    // "S2002".
                    model.item_id ='S'+ UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                model.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]); // 转换后数量
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.voucher_sort = UtilityHandler.ToIntEx(dr["voucher_sheet_sort"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                model.real_nprice = UtilityHandler.ToDecimalEx(dr["real_nprice"]);
                model.sub_namt = UtilityHandler.ToDecimalEx(dr["sub_namt"]);
                model.tax_amt = UtilityHandler.ToDecimalEx(dr["tax_amt"]);
                model.tax = UtilityHandler.ToDecimalEx(dr["tax"]);
                sms.Add(model);
            }

            return sms;
        }

        /// <summary>
        /// 获取销售买赠
        /// </summary>
        /// <param name="param">查询条件</param>
        /// <returns>Result.OResult中转为List<SaleGiveItemResult>对象</returns>
        public override Result SelectSaleGive(SaleGiveParam param)
        {
            // For each requested item, asks pr_sale_give_move for the gifts earned by selling that
            // quantity to the branch and customer. It collects one entry per item that returns
            // rows, and serializes the collection when it is not empty.
            Result response = new Result();
            List<pos_giftResult> pgList = new List<pos_giftResult>();
            // Starts as true and becomes false only when the procedure reports an error for some
            // item. A later error replaces an earlier errMsg.
            response.bResult = true;

            StringBuilder sb = new StringBuilder();

            List<SaleGiveItemResult> saleGiveItem = new List<SaleGiveItemResult>();

            SaleGiveItemResult sale = null;

            GiveItemInfo giveItem = null;
            // With an invalid softid nothing is queried, and the else branch reports the error.
            if (param != null && param.softid.HasValue && param.softid.Value == -2)
            {
                // param.give_item must not be null. An empty list runs no procedure and returns
                // bResult true with no oResult.
                foreach (SaleGiveItem item in param.give_item)
                {
                    // A fresh parameter array is built for every item. The sizes limit the branch
                    // text to 6 characters, the customer to 8 and the item number to 13.
                    SqlParameter[] sqlArry = new SqlParameter[]  
                    { 
                        new SqlParameter("@v_branch", SqlDbType.VarChar,6),
                        new SqlParameter("@v_cust_no", SqlDbType.VarChar,8),
                        new SqlParameter("@v_item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@v_sale_qty", SqlDbType.Decimal,14),
                    };

                    sqlArry[0].Value = param.branch_no;
                    sqlArry[1].Value = param.cust_no;
                    sqlArry[2].Value = item.item_no;
                    sqlArry[3].Value = item.qty;
                    string pr_err = string.Empty;

                    // Any error message from the procedure comes back through pr_err instead of an
                    // exception. Empty or whitespace text counts as success.
                    DataSet ds = DbHelperSQL.RunProcedure("pr_sale_give_move", sqlArry, "table1", out pr_err);

                    if (string.IsNullOrWhiteSpace(pr_err))
                    {
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];

                            // An item whose procedure call returns no rows is left out of the
                            // result, with no error. The client only sees entries for items that
                            // earned gifts.
                            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                            {
                                // Name and number come from the request, not from the database, so
                                // each entry is labelled as the client sent it.
                                sale = new SaleGiveItemResult();

                                sale.item_name = item.item_name;
                                sale.item_no = item.item_no;
                                sale.give_item_list = new List<GiveItemInfo>();

                                // Each returned row becomes one gift option, holding its price,
                                // quantity, base_num, select_num and detail_addout_amt.
                                foreach (DataRow dr in dt.Rows)
                                {
                                    giveItem = new GiveItemInfo();

                                    giveItem.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                                    giveItem.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                                    giveItem.give_price = UtilityHandler.ToDecimalEx(dr["give_price"]);
                                    giveItem.give_qty = UtilityHandler.ToDecimalEx(dr["give_qty"]);
                                    giveItem.base_num = UtilityHandler.ToDecimalEx(dr["base_num"]);
                                    giveItem.select_num = UtilityHandler.ToDecimalEx(dr["select_num"]);
                                    giveItem.detail_addout_amt = UtilityHandler.ToDecimalEx(dr["detail_addout_amt"]);

                                    sale.give_item_list.Add(giveItem);
                                }

                                saleGiveItem.Add(sale);
                            }
                        }
                    }
                    else
                    {
                        // The loop continues after a failure, so items after this one can still
                        // add gifts to the result.
                        response.bResult = false;
                        response.errMsg = pr_err;
                    }
                }

                // If at least one item produced gifts, they are returned. bResult and errMsg are
                // set to success only when no item failed.
                if (saleGiveItem != null && saleGiveItem.Count > 0)
                {
                    // For example, item A returns two gifts and item B fails. oResult then holds A
                    // only, bResult is false and errMsg is B's error.
                    response.oResult = JsonHelp.ToString(saleGiveItem);
                    if (response.bResult)
                    {
                        response.bResult = true;
                        response.errMsg = "获取完成";
                    }
                }
            }
            else
            {
                // Without a valid softid, no procedure runs and oResult stays unset.
                response.bResult = false;
                response.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return response;
        }

        /// <summary>
        /// 2.4功能：检查客户信用额度
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckCustCreditamt(CheckCustCreditamtParam param)
        {
            // Every call throws NotImplementedException with this message, so callers must not
            // route credit checks here.
            throw new NotImplementedException("不存在此接口");
        }

        /// <summary>
        /// 2.4功能： 批发销售查询客户限售
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPfCustNotSale(CustNotSaleParam param)
        {
            // Every call throws NotImplementedException. The parameter is never read.
            throw new NotImplementedException("不存在此接口");
        }
    }
}
