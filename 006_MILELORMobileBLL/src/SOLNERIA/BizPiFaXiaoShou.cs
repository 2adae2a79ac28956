/*
 * Prices and lists wholesale documents for a mobile client: sales sheets, customer returns and
 * wholesale orders, plus gift and credit checks run through stored procedures. The three upload
 * methods take a batch of master/detail models. For each sheet they read the customer's price flag
 * once, call Pr_GetTransPrice for each line, overwrite the line prices and amounts in place, and
 * return the whole batch serialized as JSON; they issue no INSERT or UPDATE of their own. Each
 * query method builds a SQL string from the PosOrderParam filters, runs it with
 * DbHelperSQL.QueryTable and passes the table to a matching converter that maps columns onto
 * result models. The upload, query, gift and credit methods all require softid to equal -31 before
 * doing any work. The only instance state is errorEr, which query methods set when their query
 * finds no rows.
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
namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Apart from errorEr the class keeps no state between calls. Each method builds its own SQL
    /// text and parameter arrays, so the methods do not depend on being called in any particular
    /// order.
    /// </summary>
    public class BizPiFaXiaoShou : IPiFaXiaoShou
    {
        /// <summary>
        /// Holds DataExceptionError after a query method's query returns no rows, and is copied at
        /// once into Result.sErrCode. Nothing resets it, so once set it keeps that value for later
        /// calls; the returned Result is the reliable place to read the error code.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal in the SQL
            // text built below; for example a'b becomes a''b. A null input returns null, and
            // AppendFormat writes a null argument as an empty string, so a null filter value ends
            // up as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 批发销售 上传新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectSoMasterAndDetail(List<soUpdata> models)
        {
            // Prices every line of every uploaded sales sheet and returns the batch with the new
            // prices and totals. The models are changed in place, so the caller's list holds the
            // new values too. Processing stops at the first sheet with a bad softid or the first
            // line whose item lookup fails. In that case only errMsg is set, bResult is not set
            // true, oResult stays unset, and the sheets before it have already been modified.
            Result result = new Result();
            // A fresh parameter array is built for each detail line inside the loop, so no
            // SqlParameter object is reused across RunProcedure calls.
            SqlParameter[] parms = null;
            foreach (soUpdata model in models)
            {
                // The master is checked before anything else on the sheet. A null master or a
                // softid other than -31 ends the whole batch, including sheets that come after
                // this one.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                // sheetAmt restarts at zero for each sheet and later replaces the uploaded
                // master.sheet_amt, which is logged just below as its value before pricing.
                decimal sheetAmt = 0;//单据金额
                string branchNo = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                StringBuilder salePriceSql = new StringBuilder();
                salePriceSql.Append(" SELECT cg_money1   FROM bi_t_supcust_info ");
                // Reads cg_money1 from the customer row (supcust_flag 'C') whose supcust_no equals
                // the sheet's cust_no. The value is fetched once per sheet and passed as
                // @an_discount for every line of that sheet.
                salePriceSql.AppendFormat(" where  supcust_flag='C' and supcust_no='{0}' ", SqlText(model.master.cust_no));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售客户价格查询 参数sql： " + salePriceSql.ToString());
                decimal salePriceFlag = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(salePriceSql.ToString()));

                foreach (so_detail detail in model.detail)
                {
                    // Each detail item must exist. A null result or a null item_subno aborts the
                    // batch with an error naming the item id. A new BizGoods is created for every
                    // line, so there is one lookup per line.
                    bi_t_item_infoResult GoodsModel = new BizGoods().GetInfo(detail.item_id);
                    if (GoodsModel == null || GoodsModel.item_subno == null)
                    {
                        result.errMsg = "批发销售单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parms = new SqlParameter[]
                            {
                                new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),//例如：'SO04399938','cash'
                                new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),//例如: '0101'
                                new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),//例如：'C0000001'
                                new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),//例如：'S000012130',
                                new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),//例如: 1
                                new SqlParameter("@an_discount",SqlDbType.Decimal,18),//例如: 1
                                new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),//例如: '2'
                            };
                    // The unit factor sent to the procedure comes from the uploaded max_pack.
                    decimal maxPack = UtilityHandler.ToDecimalEx(detail.max_pack);
                    // Item ids starting with "PK" are always priced with a unit factor of 1. For
                    // example, PK001 with max_pack 12 is sent as 1, while S000012130 with max_pack
                    // 12 is sent as 12. The Length test keeps Substring from throwing on ids
                    // shorter than two characters.
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        maxPack = 1;
                    }
                    // "so" is passed as @ac_trans_no. The return and order uploads pass "ri" and
                    // "ss" in the same slot and otherwise fill the parameters the same way.
                    parms[0].Value = "so";
                    parms[1].Value = branchNo;
                    parms[2].Value = model.master.cust_no;//商品价格的业务对象ID 例如：cust_no
                    parms[3].Value = detail.item_id;
                    parms[4].Value = maxPack;
                    parms[5].Value = salePriceFlag;
                    // @ac_otherarg is fixed at "/1" in all three upload methods.
                    parms[6].Value = "/1";
                    // The result table is named "table1". A null DataSet, no tables or no rows
                    // leave this line's uploaded prices untouched, as handled below.
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parms, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Only the first row of the first table is read: column 0 becomes org_prc
                        // and column 1 becomes real_prc. A non-numeric value makes decimal.Parse
                        // throw.
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][0]));
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        // The amount uses the procedure's real price, not org_prc. For example,
                        // real_prc 2.50 and sub_qty 4 give sub_amt 10.00.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        // The sheet total only adds lines that got a price result. A line with no
                        // result table or no result row keeps its uploaded prices and amounts, but
                        // it adds nothing to sheetAmt.
                        sheetAmt = sheetAmt + UtilityHandler.ToDecimalEx(detail.sub_amt);//计算金额
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }
                // Example: lines priced at sub_amt 10.00 and 7.50, plus one line that got no price
                // row, give sheet_amt 17.50.
                model.master.sheet_amt = sheetAmt;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // Serializes the whole modified batch, masters and details, into oResult. bResult is
            // set true only here, after every sheet and line has passed.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "成功！";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 客户退货  上传新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectRiMasterAndDetail(List<riUpdata> models)
        {
            // Customer-return upload. It runs the same steps as the sales upload: same softid
            // check, same customer price flag, same item check and same Pr_GetTransPrice call. It
            // differs only in the transaction code, the log text and its success message.
            Result result = new Result();
            SqlParameter[] parms = null;
            foreach (riUpdata model in models)
            {
                // A null master or a wrong softid stops the batch, and any earlier return sheets
                // keep the prices already written into them.
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [ri_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal sheetAmt = 0;//单据金额 
                string branchNo = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                StringBuilder salePriceSql = new StringBuilder();
                salePriceSql.Append(" SELECT cg_money1  FROM bi_t_supcust_info ");
                // The customer flag for returns comes from the same bi_t_supcust_info column as
                // for sales, looked up by the return's cust_no.
                salePriceSql.AppendFormat(" where supcust_flag='C' and supcust_no='{0}' ", SqlText(model.master.cust_no));

                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售客户价格查询 参数sql： " + salePriceSql.ToString());
                decimal salePriceFlag = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(salePriceSql.ToString()));

                foreach (ri_detail detail in model.detail)
                {
                    // An unknown item or one with a null item_subno aborts the whole return batch
                    // with an error naming that item id.
                    bi_t_item_infoResult GoodsModel = new BizGoods().GetInfo(detail.item_id);
                    if (GoodsModel == null || GoodsModel.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parms = new SqlParameter[]
                            {
                                new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),//例如：'SO04399938','cash'
                                new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),//例如: '0101'
                                new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),//例如：'C0000001'
                                new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),//例如：'S000012130',
                                new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),//例如: 1
                                new SqlParameter("@an_discount",SqlDbType.Decimal,18),//例如: 1
                                new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),//例如: '2'
                            };
                    decimal maxPack = UtilityHandler.ToDecimalEx(detail.max_pack);
                    // As with sales, "PK" items are priced with a unit factor of 1 whatever
                    // max_pack was uploaded.
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        maxPack = 1;
                    }
                    // "ri" is passed as @ac_trans_no for return lines.
                    parms[0].Value = "ri";
                    parms[1].Value = branchNo;
                    parms[2].Value = model.master.cust_no;//商品价格的业务对象ID 例如：cust_no
                    parms[3].Value = detail.item_id;
                    parms[4].Value = maxPack;
                    parms[5].Value = salePriceFlag;
                    parms[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parms, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The prices are tied to the fields only by the procedure's column order.
                        // Column 0 feeds org_prc and column 1 feeds real_prc here and in the other
                        // two upload methods.
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][0]));
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty);
                        // Return totals add up as positive values, just like sales; no sign is
                        // flipped. For example, a line of qty 3 at real_prc 5.00 adds 15.00.
                        sheetAmt = sheetAmt + UtilityHandler.ToDecimalEx(detail.sub_amt);//计算金额
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc =" + detail.real_prc);
                }
                // Lines that got no price row add nothing to this total but keep their uploaded
                // sub_amt in the returned detail.
                model.master.sheet_amt = sheetAmt;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 批发订货 上传新增
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public override Result SelectSsMasterAndDetail(List<ssUpdata> models)
        {
            // Wholesale-order upload. It repeats the sales steps with "ss" as the transaction code
            // and its own success message, and it also stops the batch at the first bad master or
            // unknown item.
            Result result = new Result();
            SqlParameter[] parms = null;
            foreach (ssUpdata model in models)
            {
                if (model.master == null || model.master.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "2 [sm_t_salesheet表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                decimal sheetAmt = 0;//单据金额
                string branchNo = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                //取出批发价格标志表值
                StringBuilder salePriceSql = new StringBuilder();
                salePriceSql.Append(" SELECT cg_money1   FROM bi_t_supcust_info ");
                salePriceSql.AppendFormat(" where  supcust_flag='C' and supcust_no='{0}' ", SqlText(model.master.cust_no));
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售客户价格查询 参数sql： " + salePriceSql.ToString());
                // One customer flag per order sheet is shared by all of that sheet's lines as
                // @an_discount.
                decimal salePriceFlag = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(salePriceSql.ToString()));

                foreach (ss_detail detail in model.detail)
                {
                    bi_t_item_infoResult GoodsModel = new BizGoods().GetInfo(detail.item_id);
                    if (GoodsModel == null || GoodsModel.item_subno == null)
                    {
                        result.errMsg = "批发订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parms = new SqlParameter[]
                            {
                                new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),//例如：'SO04399938','cash'
                                new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),//例如: '0101'
                                new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),//例如：'C0000001'
                                new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),//例如：'S000012130',
                                new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),//例如: 1
                                new SqlParameter("@an_discount",SqlDbType.Decimal,18),//例如: 1
                                new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100),//例如: '2'
                            };
                    decimal maxPack = UtilityHandler.ToDecimalEx(detail.max_pack);
                    // "PK" items get a unit factor of 1 here as well, for example PK9 with
                    // max_pack 6 is priced with 1.
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")
                    {
                        maxPack = 1;
                    }
                    // "ss" is passed as @ac_trans_no for order lines.
                    parms[0].Value = "ss";
                    parms[1].Value = branchNo;
                    parms[2].Value = model.master.cust_no;//商品价格的业务对象ID 例如：cust_no
                    parms[3].Value = detail.item_id;
                    parms[4].Value = maxPack;
                    parms[5].Value = salePriceFlag;
                    parms[6].Value = "/1";
                    DataSet ds = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parms, "table1");
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "4 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        detail.org_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][0]));//原价
                        detail.real_prc = decimal.Parse(UtilityHandler.ToStringEx(dt.Rows[0][1]));//实价
                        // Example: in_price-style real_prc 3.20 and sub_qty 5 give sub_amt 16.00,
                        // which is added to the order total below.
                        detail.sub_amt = UtilityHandler.ToDecimalEx(detail.real_prc) * UtilityHandler.ToDecimalEx(detail.sub_qty); //计算金额
                        sheetAmt = sheetAmt + UtilityHandler.ToDecimalEx(detail.sub_amt);//计算金额
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + "; detail.real_prc =" + detail.real_prc);
                }
                // The order total replaces the uploaded sheet_amt and counts only the lines that
                // received a price row.
                model.master.sheet_amt = sheetAmt; ;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);
            }
            // The serialized batch carries the recomputed order prices, line amounts and sheet
            // totals back to the caller.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "上传成功！";
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 批发销售查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSoMaster(PosOrderParam param)
        {
            // Lists sales-sheet headers matching the optional filters. A filter applies only when
            // its value is not null or whitespace, and all filters combine with AND.
            Result result = new Result();
            DataTable dt = new DataTable();
            // bResult stays false only when softid is bad. An empty query still ends with bResult
            // true but leaves oResult unset and puts DataExceptionError in sErrCode, so callers
            // must check sErrCode or oResult as well.
            result.bResult = false;
            string condition = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                strSql.Append(" SELECT sheet_no,voucher_no,branch_no,cust_no,real_amount,total_amount, ");
                strSql.Append(" approve_flag,oper_id,sale_man,oper_date,pay_date,coin_no,discount,approve_date,other1 ");
                strSql.Append(" FROM sm_t_salesheet  T1 ");
                strSql.Append(" WHERE   ");
                // Drops any sales sheet that an in/out store master with trans_no 'D' names as its
                // voucher_no. That is the same kind of record SelectRiMaster lists as customer
                // returns.
                strSql.Append("   NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'D' and T1.sheet_no=T5.voucher_no ) ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    // ISNULL makes an unset approve_flag count as '0', so filtering on '0' also
                    // returns sheets whose flag is NULL.
                    strSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", SqlText(param.approve_flag));
                }
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    string branch = param.branchNo;
                    // Branch is a prefix match: "01" matches both 0101 and 0102.
                    strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(branch));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // The deal_man filter is applied to the sale_man column of the sales sheet.
                    strSql.AppendFormat(" and T1.sale_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // The sup_no filter is applied to cust_no, the sheet's customer.
                    strSql.AppendFormat(" and T1.cust_no='{0}'", SqlText(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                // Both date bounds are inclusive and are compared as string literals against
                // oper_date. endDate is applied only when beginDate is present, so an endDate on
                // its own is ignored.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售查询主单 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // The header rows are mapped by DataRowToSoModel and serialized as a JSON
                    // list.
                    result.oResult = JsonHelp.ToString(DataRowToSoModel(dt));
                }
                else
                {
                    this.errorEr = ErrorCode.DataExceptionError;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// DataTable 数据转换 批发销售主单实体类
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<so_masterResult> DataRowToSoModel(DataTable dts)
        {
            // Maps each sales-sheet header row onto a new so_masterResult. An empty table gives an
            // empty list.
            List<so_masterResult> modelList = new List<so_masterResult>();
            so_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new so_masterResult();
                // softid is stamped with -31 on every row rather than read from the table.
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // sheet_amt comes from real_amount, not from total_amount, although the query
                // selects both.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["real_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);

                model.cust_no = UtilityHandler.ToStringEx(dr["cust_no"]);
                // The salesperson column sale_man is exposed as deal_man, matching the filter used
                // in SelectSoMaster.
                model.deal_man = UtilityHandler.ToStringEx(dr["sale_man"]);
                // A date is parsed only when its string form is not empty; otherwise the property
                // keeps the model's default. The value goes through a string and DateTime.Parse,
                // so it is read with the current culture.
                if (dr["oper_date"] != null&&UtilityHandler.ToStringEx(dr["oper_date"])!="")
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
                // The header remark other1 becomes m_memo.
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // ret_flag is always "0" for every sales row.
                model.ret_flag = "0";
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 批发销售查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSoDetail(PosOrderParam param)
        {
            // Lists the lines of one sales sheet. Only sheetNo is used, and the other
            // PosOrderParam filters are ignored; a null sheetNo becomes '' and matches no rows.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string condition = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                // The outer select prefixes memo with 'S' to form the item id. cost_amt and
                // org_amt are worked out from the converted sale_qnty and rounded to
                // numeric(18,4); for example, cost_price 1.5 and sale_qnty 2 give 3.0000.
                strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,aa.sale_price,ret_qnty,");
                strSql.Append("real_price,sale_money,other1,voucher_no,approve_date,discount,c.item_subno,cost_price, ");
                strSql.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.sale_price*sale_qnty) as numeric(18,4))  as org_amt,aa.cm_no,aa.color_no ");
                strSql.Append(" from (  ");
                // When memo equals '基本单位' the unit row's item_no is used instead, otherwise memo
                // is kept. This derived memo is what joins to bi_t_item_info and becomes the item
                // id.
                strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case memo  when '基本单位' then b.item_no else memo end as  memo,barcode,unit_no,a.unit_factor, ");
                // For sheets with approve_flag '1', sale and return quantities are divided by
                // unit_factor, so 24 with unit_factor 12 gives 2.0000; other sheets return the raw
                // quantities. On an approved sheet a unit_factor of 0 makes SQL Server raise a
                // divide-by-zero error.
                strSql.Append(" a.discount,case approve_flag when '1' then   cast((sale_qnty/a.unit_factor) as numeric(18,4))  else sale_qnty  end as sale_qnty,sale_price, ");
                strSql.Append(" case approve_flag when '1' then  cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty,real_price,sale_money,");
                strSql.Append(" a.other1,a.voucher_no,approve_date,cost_price,a.cm_no,a.color_no ");
                // A detail matches a unit row when its item_no equals either the unit row's
                // item_no or its memo, with an equal unit_factor. If several unit rows match, the
                // detail line appears once per match.
                strSql.Append(" FROM sm_t_salesheet_detail  a left join bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
                // Inside the subquery the alias c is the sales-sheet header, which supplies
                // approve_flag and approve_date. The c on the next line is bi_t_item_info in the
                // outer scope, so the two do not clash.
                strSql.AppendFormat(" left join sm_t_salesheet c on a.sheet_no=c.sheet_no  WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
                // The outer left join on the derived memo supplies item_subno. A line with no
                // matching item row is kept with a NULL item_subno.
                strSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发销售查询明细 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                // An empty detail result gives bResult true with DataExceptionError in sErrCode
                // and no oResult, the same pattern as the header query.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToSoDetalModel(dt));
                }
                else
                {
                    this.errorEr = ErrorCode.DataExceptionError;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// DataTable 数据转换 批发销售明细实体类
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<so_detailResult> ToSoDetalModel(DataTable dts)
        {
            // Maps each sales-detail row onto a new so_detailResult, one model per row, in table
            // order.
            List<so_detailResult> modelList = new List<so_detailResult>();
            so_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new so_detailResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // The item id is the 'S'-prefixed memo from the query. Under SQL Server's default
                // null handling, 'S'+NULL is NULL, so a line with no unit match reaches the
                // fallback below.
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    // The fallback builds the id from the raw item_no: 000123 becomes S000123.
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                // max_pack and curr_pack both take unit_factor, so they are always equal here.
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // sub_qty is the quantity already divided by unit_factor for approved sheets.
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["sale_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);
                model.real_prc = UtilityHandler.ToDecimalEx(dr["real_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sale_money"]);
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // ro_qty takes ret_qnty, which is also converted for approved sheets.
                model.ro_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                // cost_amt is the query's rounded cost_price times the converted quantity, not
                // recomputed here.
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);
                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);

                model.cm_no =UtilityHandler.ToStringEx(dr["cm_no"]);
                model.color_no =UtilityHandler.ToStringEx(dr["color_no"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 批发订货查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSsMaster(PosOrderParam param)
        {
            // Lists approved wholesale-order headers matching the optional filters, with the same
            // AND-combined, skip-when-blank rule as SelectSoMaster.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string condition = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                strSql.Append(" SELECT sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,coin_code,branch_no,discount,approve_flag,memo,order_status,approve_date  ");
                strSql.Append(" FROM co_t_order_main  T1 ");
                // Only trans_no 'S' orders with approve_flag '1' are returned; a NULL flag counts
                // as '0' and is excluded. For that reason no approve_flag filter is read from the
                // parameters.
                strSql.Append(" WHERE T1.trans_no = 'S'  AND  ISNULL(T1.approve_flag,'0')='1' ");
                // Because order_status is tested inside the subquery, an order is dropped only
                // when its status is '2' and a sales sheet names it as voucher_no. Orders with any
                // other status stay listed even if a sales sheet references them.
                strSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM sm_t_salesheet T5 WHERE  T1.sheet_no=T5.voucher_no and T1.order_status ='2') ");
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    string branch = param.branchNo;
                    // Branch is a prefix match, as in the sales-header query.
                    strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(branch));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // deal_man is matched against order_man on the order header.
                    strSql.AppendFormat(" and T1.order_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // sup_no is matched against the order's own sup_no column.
                    strSql.AppendFormat(" and T1.sup_no='{0}'", SqlText(param.sup_no));
                }
                // endDate is ignored unless beginDate is set, and both bounds are inclusive string
                // comparisons.
                if (!string.IsNullOrEmpty(param.beginDate))
                {

                    strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {

                        strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发订货查询主单 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(DataRowToSsModel(dt));
                }
                else
                {
                    this.errorEr = ErrorCode.DataExceptionError;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// DataTable 数据转换 批发订货主单实体类
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ss_masterResult> DataRowToSsModel(DataTable dts)
        {
            // Maps each order-header row onto a new ss_masterResult.
            List<ss_masterResult> modelList = new List<ss_masterResult>();
            ss_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_masterResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // sheet_amt takes the order's total_amount.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // The order's sup_no is exposed as cust_no, matching the customer field used by
                // the upload models.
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
                // order_type is always "00", and order_flag carries the raw order_status below.
                model.order_type = "00";
                model.order_flag = UtilityHandler.ToStringEx(dr["order_status"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                // The order header's memo column becomes m_memo.
                model.m_memo = UtilityHandler.ToStringEx(dr["memo"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 批发订货查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSsDetail(PosOrderParam param)
        {
            // Lists the lines of one wholesale order. Only sheetNo is used; other filters are
            // ignored.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string condition = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                // The outer select adds the 'S' prefix to the derived memo to form the item id and
                // passes source_price through as the original price.
                strSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
                strSql.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.cm_no,aa.color_no ");
                strSql.Append(" from ( ");
                // Here the CASE reads the unit row's memo (b.memo). A line with no unit match
                // therefore gets a NULL memo and falls back to item_no in the converter.
                strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
                strSql.Append(" unit_no,a.unit_factor,a.discount,in_price, sub_amount,t.valid_date,a.other1,a.barcode,a.source_price,");
                // Quantities are divided by unit_factor only when the order header is approved;
                // for example, order_qnty 36 with unit_factor 6 gives 6.0000.
                strSql.Append("  case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,");
                strSql.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty,a.cm_no,a.color_no ");
                // The inner join keeps only lines whose header has trans_no 'S', so a sheetNo
                // belonging to another document type returns no rows.
                strSql.Append(" FROM co_t_order_child a inner join co_t_order_main t on t.trans_no = 'S' and t.sheet_no=a.sheet_no  ");
                strSql.AppendFormat(" left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor   WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));

                // The item row is matched on the unprefixed memo and supplies item_subno;
                // unmatched lines are kept.
                strSql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发订货查询明细 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToSsDetalModel(dt));
                }
                else
                {
                    this.errorEr = ErrorCode.DataExceptionError;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// DataTable 数据转换 批发订货明细实体类
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ss_detailResult> ToSsDetalModel(DataTable dts)
        {
            // Maps each order-detail row onto a new ss_detailResult, one per row.
            List<ss_detailResult> modelList = new List<ss_detailResult>();
            ss_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_detailResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // An empty or NULL prefixed memo falls back to 'S' plus the raw item_no, as in the
                // sales converter.
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // sub_qty is the ordered quantity and so_qty below is real_qty, both converted by
                // unit_factor for approved orders.
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["order_qnty"]);
                // real_prc takes in_price and org_prc takes source_price.
                model.real_prc = UtilityHandler.ToDecimalEx(dr["in_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                // valid_date is parsed only when its string form is non-empty and otherwise keeps
                // the model default.
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                model.so_qty = UtilityHandler.ToDecimalEx(dr["real_qty"]);
                // curr_pack and max_pack both come from unit_factor.
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);

                model.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(dr["color_no"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 客户退货查询主单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRiMaster(PosOrderParam param)
        {
            // Lists approved customer-return headers, which are in/out store masters with trans_no
            // 'D', matching the optional filters.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string condition = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                strSql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date ");
                strSql.Append(" FROM ic_t_inout_store_master T1 ");
                // approve_flag is fixed at '1' with NULL counted as '0'. This method applies no
                // approve_flag filter from the parameters.
                strSql.Append(" WHERE T1.trans_no = 'D' AND ISNULL(T1.approve_flag,'0')='1' ");
                if (!string.IsNullOrWhiteSpace(param.branchNo))
                {
                    string branch = param.branchNo;
                    strSql.AppendFormat(" and T1.branch_no like '{0}%'", SqlText(branch));
                }
                if (!string.IsNullOrWhiteSpace(param.deal_man))
                {
                    // deal_man is matched against the return header's own deal_man column.
                    strSql.AppendFormat(" and T1.deal_man='{0}'", SqlText(param.deal_man));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat(" and T1.oper_id='{0}'", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.sup_no))
                {
                    // sup_no is matched against supcust_no.
                    strSql.AppendFormat(" and T1.supcust_no='{0}'", SqlText(param.sup_no));
                }
                if (!string.IsNullOrWhiteSpace(param.sheetNo))
                {
                    strSql.AppendFormat(" and T1.sheet_no='{0}'", SqlText(param.sheetNo));
                }
                // Date bounds work as in the other header queries: inclusive, and endDate only
                // when beginDate is set.
                if (!string.IsNullOrEmpty(param.beginDate))
                {
                    strSql.AppendFormat(" and T1.[oper_date] >= '{0}'", SqlText(param.beginDate));
                    if (!string.IsNullOrEmpty(param.endDate))
                    {
                        strSql.AppendFormat(" and T1.[oper_date] <= '{0}'", SqlText(param.endDate));
                    }
                }
                Log.WriteDebug(typeof(BizPiFaXiaoShou), " 客户退货查询主单 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(DataRowToRiModel(dt));
                }
                else
                {
                    this.errorEr = ErrorCode.DataExceptionError;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// DataTable 数据转换 客户退货主单实体类
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ri_masterResult> DataRowToRiModel(DataTable dts)
        {
            // Maps each return-header row onto a new ri_masterResult.
            List<ri_masterResult> modelList = new List<ri_masterResult>();
            ri_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_masterResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.branch_no = UtilityHandler.ToStringEx(dr["branch_no"]);
                // sheet_amt takes total_amount, not inout_amount, although both are selected.
                model.sheet_amt = UtilityHandler.ToDecimalEx(dr["total_amount"]);
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                // supcust_no is exposed as cust_no.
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
                // voucher_no is carried through so the caller can see which document the return
                // refers to.
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.approve_flag = UtilityHandler.ToStringEx(dr["approve_flag"]);
                // The remark comes from other2 here, unlike the sales header, which uses other1.
                model.m_memo = UtilityHandler.ToStringEx(dr["other2"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 客户退货查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectRiDetail(PosOrderParam param)
        {
            // Lists the lines of one customer return. Only sheetNo is used.
            Result result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            string condition = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                // The outer select prefixes memo with 'S'. cost_amt and org_amt are computed from
                // the converted quantity and rounded to numeric(18,4); for example, source_price 4
                // and sale_qnty 1.5 give 6.0000.
                strSql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
                strSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,discount,c.item_subno,cost_price, ");
                strSql.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4))  as org_amt,aa.cm_no,aa.color_no  ");
                strSql.Append("from (  ");
                strSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as  memo,");
                strSql.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,cost_price, ");
                // in_qty is divided by unit_factor for approved returns and is output under the
                // name sale_qnty. ret_qnty and the prices are passed through unconverted.
                strSql.Append("case approve_flag when '1' then   cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price, valid_price,ret_qnty,sub_amount,a.cm_no,a.color_no ");
                // The inner join keeps only lines whose header is a trans_no 'D' record. The unit
                // join matches item_no against either the unit row's item_no or its memo with an
                // equal unit_factor.
                strSql.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'D' and a.sheet_no=t.sheet_no left join bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
                strSql.AppendFormat(" WHERE a.sheet_no='{0}' ", SqlText(param.sheetNo));
                // The item row is matched on the unprefixed memo and supplies item_subno;
                // unmatched lines remain.
                strSql.AppendFormat("  ) aa  left join bi_t_item_info c on c.item_no=aa.memo");
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + strSql.ToString());
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(ToRiDetalModel(dt));
                }
                else
                {
                    this.errorEr = ErrorCode.DataExceptionError;
                    result.sErrCode = ((int)errorEr).ToString();
                }
                result.bResult = true;
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }
        /// <summary>
        /// DataTable 数据转换 客户退货明细实体类
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<ri_detailResult> ToRiDetalModel(DataTable dts)
        {
            // Maps each return-detail row onto a new ri_detailResult.
            List<ri_detailResult> modelList = new List<ri_detailResult>();
            ri_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_detailResult();
                model.softid = -31;
                model.sheet_no = UtilityHandler.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = UtilityHandler.ToIntEx(dr["sheet_sort"]);
                // A NULL or blank prefixed memo falls back to 'S' plus the raw item_no.
                model.item_id = UtilityHandler.ToStringEx(dr["memo"]);
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + UtilityHandler.ToStringEx(dr["item_no"]);
                }
                model.barcode = UtilityHandler.ToStringEx(dr["barcode"]);
                model.input_bar = UtilityHandler.ToStringEx(dr["item_subno"]);
                model.max_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.unit_no = UtilityHandler.ToStringEx(dr["unit_no"]);
                // sub_qty receives the converted in_qty through its sale_qnty alias.
                model.sub_qty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                // real_prc takes valid_price and org_prc below takes source_price.
                model.real_prc = UtilityHandler.ToDecimalEx(dr["valid_price"]);
                model.zk_rate = UtilityHandler.ToDecimalEx(dr["discount"]);
                model.sub_amt = UtilityHandler.ToDecimalEx(dr["sub_amount"]);
                if (dr["valid_date"] != null && UtilityHandler.ToStringEx(dr["valid_date"]) != "")
                {
                    model.valid_date = DateTime.Parse(UtilityHandler.ToStringEx(dr["valid_date"]));
                }
                model.m_memo = UtilityHandler.ToStringEx(dr["other1"]);
                // The model's in_qty field receives ret_qnty, while the table's in_qty column
                // already went into sub_qty above.
                model.in_qty = UtilityHandler.ToDecimalEx(dr["ret_qnty"]);
                model.curr_pack = UtilityHandler.ToDecimalEx(dr["unit_factor"]);
                model.voucher_no = UtilityHandler.ToStringEx(dr["voucher_no"]);
                model.org_prc = UtilityHandler.ToDecimalEx(dr["source_price"]);
                model.org_amt = UtilityHandler.ToDecimalEx(dr["org_amt"]);

                model.cost_prc = UtilityHandler.ToDecimalEx(dr["cost_price"]);
                model.cost_amt = UtilityHandler.ToDecimalEx(dr["cost_amt"]);

                model.cm_no = UtilityHandler.ToStringEx(dr["cm_no"]);
                model.color_no = UtilityHandler.ToStringEx(dr["color_no"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 查询客户当前促销商品数量与规定货架剩余数量最小值
        /// 即客户赠送业务
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectSaleGive(SaleGiveParam param)
        {
            // Runs pr_sale_give_move once per requested item and collects the gift rows each call
            // returns. param.give_item must be non-null for the loop to run.
            Result result = new Result();
            List<pos_giftResult> modelList = new List<pos_giftResult>();
            // bResult starts true and becomes false as soon as any item's procedure call reports a
            // message.
            result.bResult = true;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                List<SaleGiveItemResult> saleGiveItemResults = new List<SaleGiveItemResult>();
                SaleGiveItemResult saleGiveItemResult = null;
                GiveItemInfo giveItemInfo = null;
                foreach (SaleGiveItem saleGiveItem in param.give_item)
                {
                    SqlParameter[] parms = new SqlParameter[] 
                     { 
                        new SqlParameter("@v_branch",SqlDbType.VarChar,6),
                        new SqlParameter("@v_cust_no",SqlDbType.VarChar,8),
                        new SqlParameter("@v_item_no",SqlDbType.VarChar,13),
                        new SqlParameter("@v_sale_qty",SqlDbType.Decimal,14)
                    };
                    // Each call passes the request's branch and customer with this item's number
                    // and quantity.
                    parms[0].Value = param.branch_no;
                    parms[1].Value = param.cust_no;
                    parms[2].Value = saleGiveItem.item_no;
                    parms[3].Value = saleGiveItem.qty;
                    string msg = string.Empty;
                    // An empty msg after the call means success; any text in msg is treated as a
                    // failure for that item.
                    DataSet ds = DbHelperSQL.RunProcedure("pr_sale_give_move", parms, "table1", ref msg);
                    if (string.IsNullOrWhiteSpace(msg))
                    {
                        // Items whose call returns no table or no rows contribute nothing to the
                        // result.
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                            {
                                // One SaleGiveItemResult is made per requested item that has
                                // gifts, and it keeps the requested item's name and number.
                                saleGiveItemResult = new SaleGiveItemResult();
                                saleGiveItemResult.item_name = saleGiveItem.item_name;//呈现商品
                                saleGiveItemResult.item_no = saleGiveItem.item_no;//呈现商品
                                saleGiveItemResult.give_item_list = new List<GiveItemInfo>();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Each returned row becomes one GiveItemInfo in this item's
                                    // list.
                                    giveItemInfo = new GiveItemInfo();
                                    giveItemInfo.item_name = UtilityHandler.ToStringEx(dr["item_name"]);
                                    giveItemInfo.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                                    giveItemInfo.give_price = UtilityHandler.ToDecimalEx(dr["give_price"]);
                                    giveItemInfo.give_qty =UtilityHandler.ToDecimalEx(dr["give_qty"]);
                                    
                                    giveItemInfo.base_num = UtilityHandler.ToDecimalEx(dr["base_num"]);
                                    giveItemInfo.select_num = UtilityHandler.ToDecimalEx(dr["select_num"]);
                                    giveItemInfo.detail_addout_amt = UtilityHandler.ToDecimalEx(dr["detail_addout_amt"]);
                                    saleGiveItemResult.give_item_list.Add(giveItemInfo);
                                }
                                saleGiveItemResults.Add(saleGiveItemResult);
                            }
                        }
                    }
                    else
                    {
                        // The loop goes on after a failure. Each later failure overwrites errMsg,
                        // so only the last message remains.
                        result.bResult = false;
                        result.errMsg = msg;
                    }
                }
                // If any item produced gifts, they are returned. bResult and errMsg are set to
                // success only when no item failed. If nothing was found, the result has no
                // oResult but can still be true.
                if (saleGiveItemResults !=null && saleGiveItemResults.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(saleGiveItemResults);
                    if (result.bResult)
                    {
                        result.bResult = true;
                        result.errMsg = "获取完成";
                    }
                }
                // On the success path with items found, errMsg is the completion text. When some
                // items failed, bResult stays false and errMsg keeps the last failure message,
                // while any gifts found are still returned.
                return result;
            }
            else
            {
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        public override Result CheckCustCreditamt(CheckCustCreditamtParam param)
        {
            // Runs a single credit check for all requested items and returns one
            // SaleItemCreditamtResult.
            Result result = new Result();
            List<pos_giftResult> modelList = new List<pos_giftResult>();
            // bResult starts true and is reset below depending on whether the procedure reported a
            // message.
            result.bResult = true;
            StringBuilder strSql = new StringBuilder();
            if (param != null && param.softid == -31)
            {
                SaleItemCreditamtResult saleItemCreditamtResult = null;
                    SqlParameter[] parms = new SqlParameter[] 
                     { 
                        new SqlParameter("@json_parm",SqlDbType.VarChar,-1)
                    };
                    // The whole creditamt_item list is serialized to JSON and sent as one
                    // varchar(max) value; size -1 selects the max length.
                    parms[0].Value = JsonHelp.ToString(param.creditamt_item);
                    string msg = string.Empty;
                    // The procedure's message comes back through msg; an empty msg is treated as
                    // success.
                    DataSet ds = DbHelperSQL.RunProcedure("xcx_dwt_pr_check_cust_creditamt", parms, "table1", ref msg);
                    if (string.IsNullOrWhiteSpace(msg))
                    {
                        // The result object is created as soon as msg is empty, before any rows
                        // are read.
                        saleItemCreditamtResult = new SaleItemCreditamtResult();
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                            {
                                // Each row overwrites the same object, so when several rows come
                                // back the last one wins.
                                foreach (DataRow dr in dt.Rows)
                                {
                                    saleItemCreditamtResult.arrears_amt = UtilityHandler.ToDecimalEx( dr["arrears_amt"]);
                                    saleItemCreditamtResult.credit_amt = UtilityHandler.ToDecimalEx(dr["credit_amt"]);
                                    saleItemCreditamtResult.data = UtilityHandler.ToStringEx(dr["data"]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On a reported message the object stays null, so the block below is
                        // skipped and this failure is what the caller sees.
                        result.bResult = false;
                        result.errMsg = msg;
                    }
                // With an empty msg and no rows, a default-valued object is still serialized and
                // bResult is set true.
                if (saleItemCreditamtResult != null)
                {
                    result.oResult = JsonHelp.ToString(saleItemCreditamtResult);
                    result.bResult = true;
                    result.errMsg = "获取完成";
                }
                return result;
            }
            else
            {
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return result;
        }

        public override Result SelectPfCustNotSale(CustNotSaleParam param)
        {
            // Always throws NotImplementedException, whatever the parameter holds.
            throw new NotImplementedException("不存在此接口");
        }
    }
}
