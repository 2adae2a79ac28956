/*
 * Looks up, reprices and maps wholesale documents for a mobile client against SQL Server, covering
 * three document kinds: sales sheets, wholesale orders and customer returns. The three repricing
 * methods send each line through the Pr_GetTransPrice procedure, rewrite its prices and amount in
 * the caller's objects, total the header, and return the whole list as JSON. The master and detail
 * queries build their SQL as text, putting each caller value through EscapeSql, then turn the rows
 * into result models with the matching mapper method. Two further lookups return gift items and
 * the items a customer is not sold. Every entry point first rejects a null request or one whose
 * softid is not -7.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Its public methods are overrides, so IPiFaXiaoShou is a base class with virtual or abstract
    /// members, not an interface, despite its prefix.
    /// </summary>
    public class BizPiFaXiaoShou : IPiFaXiaoShou
	{
        /// <summary>
        /// Written by every query that finds no rows, just before being turned into the numeric
        /// string in sErrCode; nothing else in the class reads it, so it only carries the latest
        /// value.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal in the built SQL,
        /// e.g. O'Neil becomes O''Neil; null stays null, and AppendFormat then writes it as an
        /// empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 客户退货单查询单据变价
        /// </summary>
        /// <param name="models">客户退货单价数组</param>
        /// <returns>Result结果</returns>
        public override Result SelectRiMasterAndDetail(List<Model.riUpdata> models)
        {
            // Reprices customer-return sheets in place: each line is priced by Pr_GetTransPrice
            // under code 'ri', and the header total is rebuilt from the repriced lines. The 'so'
            // and 'ss' methods below repeat these steps.
            Result result = new Result(); 
            SqlParameter[] parameters = null;
            decimal total_sheet_amt = 0;
            string branch_no = string.Empty;
            foreach (var model in models)
            {
                // A null master or a softid other than -7 ends the whole batch at once. Sheets
                // already handled keep their new prices in the caller's objects, but the result
                // carries only this message and no JSON.
                if (model.master == null || model.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Reset for each sheet so that a header total covers only that sheet's own lines.
                total_sheet_amt = 0;
                // Every line of the sheet is priced with the header's branch and customer, not
                // with any value stored on the line.
                branch_no = model.master.branch_no;

                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);
                foreach (var detail in model.detail)
                {
                    // Each line must match a goods record that has a non-null item_subno, and a
                    // new BizGoods is created for every line. One unknown item stops the whole
                    // batch, just as a bad master does.
                    var ui = new BizGoods().GetInfo(detail.item_id);
                    if (ui == null || ui.item_subno == null)
                    {
                        result.errMsg = "客户退货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    // The array is rebuilt for every line rather than reused. The sizes are set
                    // here, so longer values, such as a branch of more than 4 characters, depend
                    // on how SqlParameter handles oversize input.
                    parameters = new SqlParameter[] {
                         new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),   
                            new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),   
                            new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),   
                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),   
                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),   
                            new SqlParameter("@an_discount",SqlDbType.Decimal,18), 
                            new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
                    };
                    decimal Unit_Factor = detail.max_pack.ToDecimalEx(); //默认没有传包装量的情况
                    // The length check keeps Substring from throwing on a one-character id. An id
                    // such as PK001 sends a unit factor of 1, whatever max_pack holds.
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")//如果是礼包的情况
                    {
                        Unit_Factor = 1;
                    }
                    // The first value picks the pricing path for this document kind. The last
                    // value is a fixed '/1' that is passed to the procedure unchanged.
                    parameters[0].Value = "ri";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = Unit_Factor;
                    parameters[5].Value = detail.zk_rate;
                    parameters[6].Value = "/1";

                    // Only the first row of the first returned table is read below; any further
                    // rows are ignored.
                    DataSet resultDS = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    // The logged exec line mirrors the call's arguments so it can be run by hand.
                    // It is text only and is not executed.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ri','" + branch_no + "','"
                        + model.master.cust_no + "','" + detail.item_id + "'," + Unit_Factor + "," + detail.zk_rate + ",'/1'"); //日志
                    // When the procedure returns no row, the line keeps the org_prc, real_prc and
                    // sub_amt the client sent, and its amount is left out of the header total.
                    if (resultDS != null && resultDS.Tables != null && resultDS.Tables.Count > 0 && resultDS.Tables[0].Rows.Count > 0)
                    {
                        var table = resultDS.Tables[0];
                        // The columns are read by position, 0 as the original price and 1 as the
                        // actual price, so the procedure's column order must stay fixed.
                        detail.org_prc =  table.Rows[0][0].ToDecimalEx();
                        detail.real_prc = table.Rows[0][1].ToDecimalEx();

                        // Line amount is actual price times quantity: real_prc 2.5 with sub_qty 4
                        // gives sub_amt 10. No rounding is applied here.
                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();

                        total_sheet_amt += detail.sub_amt.ToDecimalEx();
                    }

                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc ="
                         + detail.real_prc);

                }
                // Lines of 10 and 6 give a header sheet_amt of 16. A sheet whose lines all came
                // back without a price ends at 0 and replaces the client's total.
                model.master.sheet_amt = total_sheet_amt; //根据单价变动单据表头的总金额
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);

            }

            // Serializes the caller's own list after it has been changed in place, so the response
            // echoes every field the client sent alongside the new prices.
            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 批发销售单查询单据变价
        /// </summary>
        /// <param name="models">批发销售单价数组</param>
        /// <returns>Result结果</returns>
        public override Result SelectSoMasterAndDetail(List<Model.soUpdata> models)
        {
            // Same flow as the customer-return repricing above, but with trans code 'so' and error
            // text that names the sales sheet.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal total_sheet_amt = 0;
            string branch_no = string.Empty;
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                total_sheet_amt = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (var detail in model.detail)
                {
                    var ui = new BizGoods().GetInfo(detail.item_id);
                    if (ui == null || ui.item_subno == null)
                    {
                        result.errMsg = "批发销售单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[] {
                         new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),   
                            new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),   
                            new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),   
                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),   
                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),   
                            new SqlParameter("@an_discount",SqlDbType.Decimal,18), 
                            new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
                    };
                    decimal Unit_Factor = detail.max_pack.ToDecimalEx(); //默认没有传包装量的情况
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")//如果是礼包的情况
                    {
                        Unit_Factor = 1;
                    }
                    // Code 'so' selects the sales-sheet pricing path; all other arguments are
                    // filled exactly as in the 'ri' method.
                    parameters[0].Value = "so";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = Unit_Factor;
                    parameters[5].Value = detail.zk_rate;
                    parameters[6].Value = "/1";
                    DataSet resultDS = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'so','" + branch_no + "','"
                       + model.master.cust_no + "','" + detail.item_id + "'," + Unit_Factor + "," + detail.zk_rate + ",'/1'"); //日志
                    if (resultDS != null && resultDS.Tables != null && resultDS.Tables.Count > 0 && resultDS.Tables[0].Rows.Count > 0)
                    {
                        var table = resultDS.Tables[0];
                        detail.org_prc = table.Rows[0][0].ToDecimalEx();
                        detail.real_prc = table.Rows[0][1].ToDecimalEx();

                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();

                        total_sheet_amt += detail.sub_amt.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + " ； detail.org_prc =" + detail.org_prc + "; detail.real_prc ="
                        + detail.real_prc);

                }
                // Rebuilt only from lines the procedure priced; see the 'ri' method for a worked
                // total.
                model.master.sheet_amt = total_sheet_amt; //根据单价变动单据表头的总金额
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "6 参数  model.master.sheet_amt =" + model.master.sheet_amt);

            }

            result.oResult = JsonHelp.ToString(models);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// 批发订货单查询单据变价
        /// </summary>
        /// <param name="models">批发订货单价数组</param>
        /// <returns>Result结果</returns>
        public override Result SelectSsMasterAndDetail(List<Model.ssUpdata> models)
        {
            // Same flow again, with trans code 'ss' and error text that names the order sheet.
            Result result = new Result();
            SqlParameter[] parameters = null;
            decimal total_sheet_amt = 0;
            string branch_no = string.Empty;
            foreach (var model in models)
            {
                if (model.master == null || model.master.softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                total_sheet_amt = 0;
                branch_no = model.master.branch_no;
                Log.WriteDebug(typeof(BizPiFaXiaoShou), "3 参数  model.master.sheet_amt =" + model.master.sheet_amt);

                foreach (var detail in model.detail)
                {
                    var ui = new BizGoods().GetInfo(detail.item_id);
                    if (ui == null || ui.item_subno == null)
                    {
                        result.errMsg = "批发订货单 与其关联的商品ID:" + detail.item_id + " 不存在!";
                        return result;
                    }
                    parameters = new SqlParameter[] {
                         new SqlParameter("@ac_trans_no",SqlDbType.VarChar,30),   
                            new SqlParameter("@ac_branch_no",SqlDbType.VarChar,4),   
                            new SqlParameter("@ac_supcustbranch",SqlDbType.VarChar,10),   
                            new SqlParameter("@ac_item_no",SqlDbType.VarChar,13),   
                            new SqlParameter("@an_unit_factor",SqlDbType.Decimal,8),   
                            new SqlParameter("@an_discount",SqlDbType.Decimal,18), 
                            new SqlParameter("@ac_otherarg",SqlDbType.VarChar,100)
                    };
                    decimal Unit_Factor = detail.max_pack.ToDecimalEx(); //默认没有传包装量的情况
                    if (detail.item_id.Length >= 2 && detail.item_id.Substring(0, 2) == "PK")//如果是礼包的情况
                    {
                        Unit_Factor = 1;
                    }
                    parameters[0].Value = "ss";
                    parameters[1].Value = branch_no;
                    parameters[2].Value = model.master.cust_no;
                    parameters[3].Value = detail.item_id;
                    parameters[4].Value = Unit_Factor;
                    parameters[5].Value = detail.zk_rate;
                    parameters[6].Value = "/1";
                    // Here the exec line is logged before the procedure runs, so it appears in the
                    // log even if the call throws.
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "exec Pr_GetTransPrice 'ss','" + branch_no + "','"
                      + model.master.cust_no + "','" + detail.item_id + "'," + Unit_Factor + "," + detail.zk_rate + ",'/1'"); //日志
                    DataSet resultDS = DbHelperSQL.RunProcedure("Pr_GetTransPrice", parameters, "table1");

                    if (resultDS != null && resultDS.Tables != null && resultDS.Tables.Count > 0 && resultDS.Tables[0].Rows.Count > 0)
                    {
                        var table = resultDS.Tables[0];
                        detail.org_prc = table.Rows[0][0].ToDecimalEx();
                        detail.real_prc = table.Rows[0][1].ToDecimalEx();

                        detail.sub_amt = detail.real_prc.ToDecimalEx() * detail.sub_qty.ToDecimalEx();

                        total_sheet_amt += detail.sub_amt.ToDecimalEx();
                    }
                    Log.WriteDebug(typeof(BizPiFaXiaoShou), "5 参数 item_id " + detail.item_id + "; detail.real_prc ="
                        + detail.real_prc);

                }
                // The header total again sums only the lines that received a price in this pass.
                model.master.sheet_amt = total_sheet_amt; //根据单价变动单据表头的总金额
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
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectSoMaster(PosOrderParam param)
        {
            // Lists sales-sheet headers that match the optional filters, together with a payment
            // state worked out in SQL from the joined payment-flow row.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT T1.sheet_no,T1.voucher_no,T1.branch_no,cust_no,real_amount,total_amount,T1.approve_flag,T1.del_flag, ");
            // pay_status is '' for unapproved sheets. With sheet_amount 100, pay_type 1 and
            // free_money 0, a paid_amount of 100 leaves 0 < 0.01 and gives '2'. A paid_amount of
            // 60 leaves 40 and gives '1', and nothing paid gives '0'.
            sbSql.Append("pay_status = case when T1.approve_flag <> '1' then '' when b.sheet_amount - isnull(b.paid_amount,0)*b.pay_type - isnull(b.free_money,0)*b.pay_type < 0.01 then '2' when isnull(b.paid_amount,0) + isnull(b.free_money,0) <> 0 then '1' else '0' end,");
            sbSql.Append(" oper_id,sale_man,oper_date,T1.pay_date,coin_no,T1.discount,T1.approve_date,T1.other1,startpick_flag,b.paid_amount,b.free_money,picksheet_no ");
            // The left join keeps sheets that have no payment-flow row. For those, the b columns
            // are NULL, so the remaining-amount test is not true, the sum test is 0, and an
            // approved sheet gets '0'. A sheet matched by several flow rows appears once per row.
            sbSql.Append(" FROM sm_t_salesheet  T1  left join Rp_T_Accout_Payrec_Flow b on (T1.sheet_no = b.voucher_no) ");
            // With startpick_flag "1", only sheets already marked as started are listed. Any other
            // value, blank included, skips that filter.
            if (!string.IsNullOrWhiteSpace(param.startpick_flag) && param.startpick_flag == "1")//如果是已起配的情况暂定原有逻辑
            {
                sbSql.Append(" WHERE  ISNULL(T1.startpick_flag,'0')='1'   ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    sbSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
                }
                else
                {
                    // With no approve_flag given, the started branch returns only unapproved
                    // sheets. A NULL flag counts as '0'.
                    sbSql.Append(" and ISNULL(T1.approve_flag,'0')='0' ");
                }
            }
            else
            {
                // The always-true 1=1 lets each later filter begin with AND.
                sbSql.Append(" WHERE  1=1  ");
                if (!string.IsNullOrWhiteSpace(param.approve_flag))
                {
                    sbSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
                }
            }

            // Drops any sales sheet that is named as voucher_no by an ic_t_inout_store_master row
            // with trans_no 'D', the same rows SelectRiMaster lists as customer returns.
            sbSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM ic_t_inout_store_master T5 WHERE T5.trans_no = 'D' and T1.sheet_no=T5.voucher_no ) "); //去除已签收回来的
  

            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                // A prefix match: branchNo "01" also matches branches "0101" and "0102".
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                sbSql.AppendFormat(" and T1.sale_man='{0}'", EscapeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                sbSql.AppendFormat(" and T1.cust_no='{0}'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            // endDate is applied only when beginDate is also given. The date text goes to SQL
            // Server as a string literal and is converted there.
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发销售查询主单 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            // When no rows match, sErrCode is set to the numeric value of E_Mobile_5001, oResult
            // stays unset, and bResult is still set to true below.
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToSoModel(table));
            }
            else
            {
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Maps the header query's rows into so_masterResult. Each column read here must be in
        /// SelectSoMaster's SELECT list, or the DataRow indexer throws.
        /// </summary>
        public List<Model.so_masterResult> DataRowToSoModel(DataTable dts)
        {
            var list = new List<so_masterResult>();
            so_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new so_masterResult();
                model.softid = -7; //否则获取不了
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                // The header amount comes from real_amount; the queried total_amount is not used.
                model.sheet_amt = dr["real_amount"].ToDecimalEx(); 
                model.oper_id = dr["oper_id"].ToStringEx();
                model.cust_no = dr["cust_no"].ToStringEx();
                model.deal_man = dr["sale_man"].ToStringEx();
                model.startpick_flag = dr["startpick_flag"].ToStringEx();
                // Empty text leaves the date at the model's default. Other text goes through
                // DateTime.Parse with the current culture and throws if it cannot be read.
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.picksheet_no = dr["picksheet_no"].ToStringEx();
                model.m_memo = dr["other1"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                // pay_status is passed on as the SQL CASE produced it: '', '0', '1' or '2'.
                model.pay_status = dr["pay_status"].ToStringEx();
                // These two come from the left-joined flow row and are NULL in the table when a
                // sheet has no payment record.
                model.paid_amount = dr["paid_amount"].ToDecimalEx();
                model.free_money = dr["free_money"].ToDecimalEx();
                model.ret_flag = "0"; //无逆向过账
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 批发销售明细
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectSoDetail(PosOrderParam param)
        {
            // Returns the lines of one sales sheet, with quantities shown in package units once
            // the sheet is approved, and with cost and original amounts worked out in SQL.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();

            // The outer query adds the S prefix to the resolved item id, then works out cost_amt
            // and org_amt from the quantity the inner query has already converted.
            sbSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,aa.sale_price,ret_qnty,");
            sbSql.Append("real_price,sale_money,valid_date,other1,voucher_no,voucher_sheet_sort,approve_date,discount,c.item_subno,gif_qty,cost_price,");
            sbSql.Append(" cast((cost_price*sale_qnty) as numeric(18,4)) as cost_amt,cast((aa.sale_price*sale_qnty) as numeric(18,4)) as org_amt,real_nprice,sub_namt,tax_amt,sale_tax ");
            sbSql.Append(" from (");
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo  when '基本单位' then b.item_no else b.memo end as memo,barcode,unit_no,a.unit_factor, ");
            // For approved sheets the stored quantity is divided by unit_factor, so 24 pieces at
            // factor 12 reads as 2.0000. Unapproved sheets return the stored value as it is.
            sbSql.Append(" a.discount,case approve_flag when '1' then  cast((sale_qnty/a.unit_factor) as numeric(18,4))  else sale_qnty  end as sale_qnty, sale_price, ");
            sbSql.Append(" case approve_flag when '1' then  cast((ret_qnty/a.unit_factor) as numeric(18,4))  else ret_qnty  end as ret_qnty, real_price,sale_money,");
            sbSql.Append(" a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,a.approve_date ,gif_qty ,cost_price,a.real_nprice,a.sub_namt,a.tax_amt,a.sale_tax ");
            // The unit row may match on either item_no or memo, with the same unit_factor. If
            // several unit rows match, a detail line repeats once for each.
            sbSql.Append(" FROM sm_t_salesheet_detail a  inner join sm_t_salesheet t on t.sheet_no=a.sheet_no left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
            // Only the sheet number filters the lines. A null sheetNo becomes '' and matches only
            // sheets with an empty number.
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            // The item info join uses the inner memo, before the S prefix is added, so item_subno
            // comes from the resolved base item.
            sbSql.Append(" ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发销售查询明细 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToSoDetalModel(table));
            }
            else
            {
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Maps the detail query's rows into so_detailResult; every column named here must come
        /// from SelectSoDetail's outer SELECT.
        /// </summary>
        public List<Model.so_detailResult> ToSoDetalModel(DataTable dts)
        {
            var list = new List<so_detailResult>();
            so_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new so_detailResult();
                model.softid = -7; //否则不能拿出来
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_id = dr["memo"].ToStringEx();
                // memo is blank when no unit row matched: the inner memo is then NULL, and adding
                // 'S' to NULL yields NULL under SQL Server's default setting.
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    // Adding a char to a string concatenates them, so item_no 1001 becomes S1001,
                    // the same form the query builds from memo.
                    model.item_id = 'S' + dr["item_no"].ToStringEx();
                }
                model.barcode = dr["barcode"].ToStringEx();
                model.input_bar = dr["item_subno"].ToStringEx();
                // Both max_pack and curr_pack take the line's unit_factor.
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.give_qty = dr["gif_qty"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.sub_qty = dr["sale_qnty"].ToDecimalEx();
                // org_prc is the stored sale_price, and real_prc below is the price after
                // discount.
                model.org_prc = dr["sale_price"].ToDecimalEx();
                model.org_amt = dr["org_amt"].ToDecimalEx();
                model.real_prc = dr["real_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sale_money"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                model.ro_qty = dr["ret_qnty"].ToDecimalEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.voucher_sort = dr["voucher_sheet_sort"].ToIntEx();
                model.curr_pack = dr["unit_factor"].ToDecimalEx();
                model.cost_amt = dr["cost_amt"].ToDecimalEx();
                model.cost_prc = dr["cost_price"].ToDecimalEx();
                model.real_nprice = dr["real_nprice"].ToDecimalEx();
                model.sub_namt = dr["sub_namt"].ToDecimalEx();
                model.tax_amt = dr["tax_amt"].ToDecimalEx();
                model.sale_tax = dr["sale_tax"].ToDecimalEx();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 批发订货查询主单
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectSsMaster(PosOrderParam param)
        {
            // Lists wholesale order headers, taking only rows with trans_no 'S' from
            // co_t_order_main and applying the same optional filters as the sales-sheet header
            // query.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT sheet_no,sup_no,order_man,oper_id,valid_date,oper_date,total_amount,coin_code,branch_no,discount,approve_flag,memo,order_status,approve_date,send_addr,send_date,del_flag  ");
            sbSql.Append(" FROM co_t_order_main  T1 ");
            sbSql.Append(" WHERE  T1.trans_no = 'S'  ");
            // The order_status test sits inside the subquery, so an order is dropped only when its
            // status is '2' and at least one sales sheet names it as voucher_no. A status-'2'
            // order with no such sheet is still listed.
            sbSql.Append(" AND NOT EXISTS( SELECT voucher_no FROM sm_t_salesheet T5 WHERE  T1.sheet_no=T5.voucher_no and T1.order_status ='2') "); //去除已签收的
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // The deal_man filter matches order_man on orders, while sales sheets compare it
                // with sale_man and returns with deal_man.
                sbSql.AppendFormat(" and T1.order_man='{0}'", EscapeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // sup_no holds the customer number here, compared with the order's sup_no column.
                sbSql.AppendFormat(" and T1.sup_no='{0}'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 批发订货查询主单 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToSsModel(table));
            }
            else
            {
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Maps order header rows into ss_masterResult; cust_no is filled from the order's sup_no
        /// column.
        /// </summary>
        public List<Model.ss_masterResult> DataRowToSsModel(DataTable dts)
        {
            var list = new List<ss_masterResult>();
            ss_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_masterResult();
                model.softid = -7; //否则获取不了
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                // For orders the header amount comes from total_amount.
                model.sheet_amt = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.cust_no = dr["sup_no"].ToStringEx();
                model.deal_man = dr["order_man"].ToStringEx();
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
                model.send_addr = dr["send_addr"].ToStringEx();
                model.order_type = "00"; //暂不知道
                // order_flag passes on the raw order_status value, the same column the header
                // query tests for '2'.
                model.order_flag = dr["order_status"].ToStringEx();//订货状态
                model.approve_flag = dr["approve_flag"].ToStringEx();
                model.m_memo = dr["memo"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 批发订货明细
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectSsDetail(PosOrderParam param)
        {
            // Returns the lines of one wholesale order, with quantities converted to package units
            // for approved orders, as in the sales-sheet detail query.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" select aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.unit_no,aa.unit_factor,aa.barcode,");
            sbSql.Append(" order_qnty,in_price,real_qty,sub_amount,valid_date,other1,discount,c.item_subno,aa.source_price,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax_rate ");
            sbSql.Append(" from (");
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end as memo,");
            sbSql.Append(" unit_no,a.unit_factor,a.discount,in_price, sub_amount,a.valid_date,a.other1,a.barcode,a.source_price,a.real_nprice,a.sub_namt, ");
            // Both real_qty and order_qnty are divided by unit_factor once the order is approved,
            // for example 36 at factor 6 becomes 6.0000.
            sbSql.Append("  case approve_flag when '1' then   cast((real_qty/a.unit_factor) as numeric(18,4))  else real_qty  end as real_qty,");
            sbSql.Append("  case approve_flag when '1' then   cast((order_qnty/a.unit_factor) as numeric(18,4))  else order_qnty  end as order_qnty ,a.tax_amt,a.tax_rate  ");
            // The inner join keeps only lines whose header has trans_no 'S', so a sheet number
            // from another kind of order returns no lines.
            sbSql.Append(" FROM co_t_order_child a inner join co_t_order_main t on t.trans_no = 'S' and t.sheet_no=a.sheet_no  left join bi_t_item_unit b on (a.item_no=b.item_no or a.item_no=b.memo) and a.[unit_factor]=b.unit_factor ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            sbSql.Append(" ) aa left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizPiFaXiaoShou), "批发订货查询明细 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToSsDetalModel(table));
            }
            else
            {
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Maps order line rows into ss_detailResult. Price fields map by meaning, not by name:
        /// in_price becomes real_prc and source_price becomes org_prc.
        /// </summary>
        public List<Model.ss_detailResult> ToSsDetalModel(DataTable dts)
        {
            var list = new List<ss_detailResult>();
            ss_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ss_detailResult();
                model.softid = -7; //否则获取不了
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_id = dr["memo"].ToStringEx();
                // Same fallback as the sales lines: a blank resolved memo turns into 'S' followed
                // by the raw item_no.
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id = 'S' + dr["item_no"].ToStringEx();
                }
                model.barcode = dr["barcode"].ToStringEx();
                model.input_bar = dr["item_subno"].ToStringEx();
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.sub_qty = dr["order_qnty"].ToDecimalEx();
                model.real_prc = dr["in_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.org_prc = dr["source_price"].ToDecimalEx();
                model.m_memo = dr["other1"].ToStringEx();
                // so_qty carries real_qty, which the query has already converted to package units
                // for approved orders.
                model.so_qty = dr["real_qty"].ToDecimalEx();
                model.curr_pack = dr["unit_factor"].ToDecimalEx();
                model.real_nprice = dr["real_nprice"].ToDecimalEx();
                model.sub_namt = dr["sub_namt"].ToDecimalEx();
                model.tax_amt = dr["tax_amt"].ToDecimalEx();
                model.tax_rate = dr["tax_rate"].ToDecimalEx();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 客户退货查询主单
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectRiMaster( PosOrderParam param)
        {
            // Lists customer-return headers, taking the rows of ic_t_inout_store_master with
            // trans_no 'D', which the sales-sheet header query excludes by voucher number.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT sheet_no,voucher_no,branch_no,supcust_no,inout_amount,total_amount,approve_flag,oper_id,deal_man,oper_date,pay_date,other2,approve_date,del_flag  ");
            sbSql.Append(" FROM ic_t_inout_store_master  T1 ");
            sbSql.Append(" WHERE T1.trans_no = 'D'  ");
            if (!string.IsNullOrWhiteSpace(param.approve_flag))
            {
                sbSql.AppendFormat(" AND ISNULL(T1.approve_flag,'0')='{0}' ", EscapeSql(param.approve_flag));
            }
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                string branchNo = param.branchNo;
                sbSql.AppendFormat(" and T1.branch_no like '{0}%'", EscapeSql(branchNo));
            }
            if (!string.IsNullOrWhiteSpace(param.deal_man))
            {
                // For returns, deal_man is compared with the header's own deal_man column.
                sbSql.AppendFormat(" and T1.deal_man='{0}'", EscapeSql(param.deal_man));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sbSql.AppendFormat(" and T1.oper_id='{0}'", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                // The customer filter uses supcust_no, the column the mapper later exposes as
                // cust_no.
                sbSql.AppendFormat(" and T1.supcust_no='{0}'", EscapeSql(param.sup_no));
            }
            if (!string.IsNullOrWhiteSpace(param.sheetNo))
            {
                sbSql.AppendFormat(" and T1.sheet_no='{0}'", EscapeSql(param.sheetNo));
            }
            if (!string.IsNullOrEmpty(param.beginDate))
            {
                sbSql.AppendFormat(" and T1.[oper_date] >= '{0}'", EscapeSql(param.beginDate));
                if (!string.IsNullOrEmpty(param.endDate))
                {
                    sbSql.AppendFormat(" and T1.[oper_date] <= '{0}'", EscapeSql(param.endDate));
                }
            }

            Log.WriteDebug(typeof(BizPiFaXiaoShou), " 客户退货查询主单 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToRiModel(table));
            }
            else
            {
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Maps return header rows into ri_masterResult; every column read here must appear in
        /// SelectRiMaster's SELECT list.
        /// </summary>
        public List<Model.ri_masterResult> DataRowToRiModel(DataTable dts)
        {
            var list = new List<ri_masterResult>();
            ri_masterResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_masterResult();
                model.softid = -7; //否则获取不了
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.branch_no = dr["branch_no"].ToStringEx();
                // For returns the header amount comes from total_amount; the queried inout_amount
                // is not read.
                model.sheet_amt = dr["total_amount"].ToDecimalEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                model.cust_no = dr["supcust_no"].ToStringEx();
                model.deal_man = dr["deal_man"].ToStringEx();
                if (dr["oper_date"] != null && dr["oper_date"].ToStringEx() != "")
                {
                    model.oper_date = DateTime.Parse(dr["oper_date"].ToStringEx());
                }
                if (dr["approve_date"] != null && dr["approve_date"].ToStringEx() != "")
                {
                    model.approve_date = DateTime.Parse(dr["approve_date"].ToStringEx());
                }
                if (dr["pay_date"] != null && dr["pay_date"].ToStringEx() != "")
                {
                    model.pay_date = DateTime.Parse(dr["pay_date"].ToStringEx());
                }
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.approve_flag = dr["approve_flag"].ToStringEx();
                // The memo comes from other2 on return headers, while sales sheets use other1.
                model.m_memo = dr["other2"].ToStringEx();
                model.del_flag = dr["del_flag"].ToStringEx();

                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 客户退货明细
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectRiDetail(PosOrderParam param)
        {
            // Returns the lines of one customer return, with the in quantity converted to package
            // units for approved returns and exposed as sale_qnty.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" SELECT aa.sheet_no,sheet_sort,aa.item_no,('S'+memo) as memo,aa.barcode,aa.unit_no,aa.unit_factor,sale_qnty,source_price,");
            sbSql.Append("aa.valid_price,ret_qnty,sub_amount,valid_date,other1,voucher_no,voucher_sheet_sort,discount,c.item_subno ,cost_price, ");
            sbSql.Append(" cast((cost_price*sale_qnty) as numeric(18,4))  as cost_amt,cast((aa.source_price*sale_qnty) as numeric(18,4)) as org_amt,aa.real_nprice,aa.sub_namt,aa.tax_amt,aa.tax   ");
            sbSql.Append("from (  ");
            sbSql.Append(" SELECT a.sheet_no,sheet_sort,a.item_no,case b.memo when '基本单位' then b.item_no else b.memo end  as  memo,");
            sbSql.Append(" barcode,unit_no,a.unit_factor,a.discount,a.valid_date,a.other1,a.voucher_no,voucher_sheet_sort,cost_price, ");
            // in_qty is divided by unit_factor once the return is approved, as with the sales
            // lines. ret_qnty is passed through without conversion.
            sbSql.Append("case approve_flag when '1' then   cast((in_qty/a.unit_factor) as numeric(18,4))  else in_qty  end as sale_qnty,source_price,valid_price,ret_qnty,sub_amount,a.real_nprice,a.sub_namt,a.tax_amt,a.tax ");
            // The inner join keeps only lines whose header has trans_no 'D'.
            sbSql.Append(" FROM ic_t_inout_store_detail a inner join ic_t_inout_store_master t on t.trans_no = 'D' and a.sheet_no=t.sheet_no left join  bi_t_item_unit  b  on (a.item_no=b.item_no or a.item_no=b.memo)  and a.[unit_factor]=b.unit_factor  ");
            sbSql.AppendFormat(" WHERE a.sheet_no='{0}' ", EscapeSql(param.sheetNo));
            sbSql.Append("  ) aa  left join bi_t_item_info c on c.item_no=aa.memo");

            Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(ToRiDetalModel(table));
            }
            else
            {
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;


        }

        /// <summary>
        /// Maps return line rows into ri_detailResult. The actual price comes from valid_price and
        /// the original price from source_price.
        /// </summary>
        public List<Model.ri_detailResult> ToRiDetalModel(DataTable dts)
        {
            var list = new List<ri_detailResult>();
            ri_detailResult model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new ri_detailResult();
                model.softid = -7; //否则不能拿出来
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.item_id = dr["memo"].ToStringEx();
                // Same item-id fallback as the other detail mappers when no unit row resolved
                // memo.
                if (string.IsNullOrWhiteSpace(model.item_id))
                {
                    model.item_id ='S' + dr["item_no"].ToStringEx();  //返回 S
                }
                model.barcode = dr["barcode"].ToStringEx();
                model.input_bar = dr["item_subno"].ToStringEx();
                model.max_pack = dr["unit_factor"].ToDecimalEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.sub_qty = dr["sale_qnty"].ToDecimalEx();
                model.real_prc = dr["valid_price"].ToDecimalEx();
                model.zk_rate = dr["discount"].ToDecimalEx();
                model.sub_amt = dr["sub_amount"].ToDecimalEx();
                if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                {
                    model.valid_date = DateTime.Parse(dr["valid_date"].ToStringEx());
                }
                model.m_memo = dr["other1"].ToStringEx();
                // in_qty on the model is filled from ret_qnty, while sub_qty holds the converted
                // in quantity.
                model.in_qty = dr["ret_qnty"].ToDecimalEx();
                model.curr_pack = dr["unit_factor"].ToDecimalEx();
                model.voucher_no = dr["voucher_no"].ToStringEx();
                model.voucher_sort = dr["voucher_sheet_sort"].ToIntEx();
                model.org_prc = dr["source_price"].ToDecimalEx();
                model.org_amt = dr["org_amt"].ToDecimalEx();
                model.cost_prc = dr["cost_price"].ToDecimalEx();
                model.cost_amt = dr["cost_amt"].ToDecimalEx();
                model.real_nprice = dr["real_nprice"].ToDecimalEx();
                model.sub_namt = dr["sub_namt"].ToDecimalEx();
                model.tax_amt = dr["tax_amt"].ToDecimalEx();
                model.tax = dr["tax"].ToDecimalEx();
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 销售赠送
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>Result结果</returns>
        public override Result SelectSaleGive(SaleGiveParam param)
        {
            // Asks pr_sale_give_move, once for each sold item, which gifts it earns, and gathers
            // one entry per item that returns any gift rows.
            Result result = new Result();

            // This list is never filled or read in the method.
            List<pos_giftResult> pos_giftlist = new List<pos_giftResult>();//赠品集合  逗号分隔 赠品不同行 提交2次标准单据
            result.bResult = true;
            StringBuilder sb = new StringBuilder();
            if (param == null || param.softid != -7)
            {
                result.bResult = false;
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            var tresult = new List<SaleGiveItemResult>();
            SaleGiveItemResult ResultItem = null;
            GiveItemInfo givedItem = null;

            // param.give_item must not be null here. An empty list sends no calls and returns
            // bResult true with no oResult and no message.
            foreach (var giveitem in param.give_item)
            {
                // Branch, customer, item and quantity are bound once for each sold item, with
                // sizes fixed by these declarations.
                SqlParameter[] parameters = {
                    
                             new SqlParameter("@v_branch",SqlDbType.VarChar,6),
		                      new SqlParameter("@v_cust_no",SqlDbType.VarChar,8),
		                      new SqlParameter("@v_item_no",SqlDbType.VarChar,13),
                              new SqlParameter("@v_sale_qty",SqlDbType.Decimal,14),

		                     
                };
                parameters[0].Value = param.branch_no;
                parameters[1].Value = param.cust_no;
                parameters[2].Value = giveitem.item_no;
                parameters[3].Value = giveitem.qty;



                string v_err_msg = string.Empty;

                // This RunProcedure overload hands back a text message through v_err_msg. A
                // non-blank message counts as failure for this item.
                DataSet resultDS = DbHelperSQL.RunProcedure("pr_sale_give_move", parameters, "table1", ref v_err_msg);

                // A blank message with no gift rows adds no entry for this item, so the output can
                // hold fewer entries than there were sold items.
                if (string.IsNullOrWhiteSpace(v_err_msg))
                {
                    if (resultDS != null && resultDS.Tables != null && resultDS.Tables.Count > 0)
                    {
                        DataTable table = resultDS.Tables[0];
                        if (table != null && table.Rows != null && table.Rows.Count > 0)
                        {
                            // Each entry keeps the sold item's own name and number from the
                            // request, then lists the gift rows the procedure returned for it.
                            ResultItem = new SaleGiveItemResult();
                            ResultItem.item_name = giveitem.item_name;//销售商品原来名称，针对第一个
                            ResultItem.item_no = giveitem.item_no;//销售商品原来编号，针对第一个
                            ResultItem.give_item_list = new List<GiveItemInfo>();
                            foreach (DataRow dr in table.Rows)
                            {
                                givedItem = new GiveItemInfo();
                                givedItem.item_name = dr["item_name"].ToStringEx();
                                givedItem.item_no = dr["item_no"].ToStringEx();
                                givedItem.give_price = dr["give_price"].ToDecimalEx();
                                givedItem.give_qty = dr["give_qty"].ToDecimalEx();
                                givedItem.base_num = dr["base_num"].ToDecimalEx();
                                givedItem.select_num = dr["select_num"].ToDecimalEx();
                                givedItem.detail_addout_amt = dr["detail_addout_amt"].ToDecimalEx();
                                ResultItem.give_item_list.Add(givedItem);
                            }
                            tresult.Add(ResultItem);
                        }
                    }

                }
                else
                {
                    // A failure for one item marks the whole result as failed and keeps the latest
                    // message, but the loop goes on and gathers gifts for the remaining items.
                    result.bResult = false;
                    result.errMsg = v_err_msg;
                }

            }

            // oResult is set whenever at least one item produced gifts, even if another item
            // failed.
            if (tresult != null && tresult.Count > 0)
            {
                result.oResult = JsonHelp.ToString(tresult);
                // The completion message is written only when no item failed; otherwise errMsg
                // keeps the last procedure message.
                if (result.bResult)
                {
                    result.bResult = true;
                    result.errMsg = "获取完成";
                }

            }

            return result;

        }

        /// <summary>
        /// 获得客户信用额度
        /// </summary>
        /// <param name="param">开票汇总参数</param>
        /// <returns></returns>
        public override Result CheckCustCreditamt(CheckCustCreditamtParam param)
        {
            throw new NotImplementedException("不存在此接口");

        }
        /// <summary>
        /// 批发客户不销售商品查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPfCustNotSale(CustNotSaleParam param)
        {
            // Looks up, among the given items, the ones listed in bi_t_cust_not_sale for the
            // customer in sup_no, adding each item's name and sub-number.
            Result result = new Result();
            DataTable table = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string strWhere = string.Empty;
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(" select a.cust_id,a.item_no,c.item_name,c.item_subno from  bi_t_cust_not_sale  a ");
            sbSql.Append("  left join bi_t_item_info c on c.item_no=a.item_no ");
            // sup_no is compared with cust_id. A null value becomes '' and matches only rows with
            // an empty cust_id.
            sbSql.AppendFormat(" WHERE a.cust_id ='{0}' ", EscapeSql(param.sup_no));
            // Each item number is escaped and the numbers are joined into one IN list: items A and
            // B give in('A','B'). An empty list gives in(''), which matches only an empty item_no.
            sbSql.AppendFormat(" and  a.item_no in('{0}') ", string.Join("','", param.item_no.Select(EscapeSql)));

            Log.WriteDebug(typeof(BizPiFaXiaoShou), "客户退货查询明细 参数sql： " + sbSql.ToString()); //日志
            table = DbHelperSQL.QueryTable(sbSql.ToString());
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                // Rows are turned into CustNotSaleResult by the JsonHelp helper rather than by a
                // hand-written mapper like the other queries use.
                var list = JsonHelp.DataTableChangeList<Model.CustNotSaleResult>(table);
                result.oResult = JsonHelp.ToString(list);
            }
            else
            {
                // As in the other queries, finding nothing sets only sErrCode, and bResult below
                // is still true.
                errorEr = ErrorCode.E_Mobile_5001;
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }

    }

}
