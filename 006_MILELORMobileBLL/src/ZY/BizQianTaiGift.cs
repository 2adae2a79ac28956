/*
 * Serves point-of-sale requests for points exchange, points-to-cash offsets, gift-voucher
 * write-off and voucher lookups against a SQL Server database reached through DbHelperSQL. Each
 * returned Result carries a success flag, a message, an optional error code and, in oResult, JSON
 * text or a plain value. Every public entry point first rejects a null argument or a softid other
 * than -7. After that, most operations call a stored procedure with a typed SqlParameter array and
 * read the first row of its first table. The voucher lookups build SELECT text from values passed
 * through SqlEscape, then call the SelectLimit helpers to attach each voucher's restriction lists
 * by lqat_no. SaveScoreExchange can instead forward the request to a remote cashier service when
 * the card is not found locally.
 */
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Implements the IQianTaiGiftBLL operations. It holds no state apart from errorEr, so each
    /// call builds its own SQL and Result from the argument it receives.
    /// </summary>
    public class BizQianTaiGift : IQianTaiGiftBLL
    {
        /// <summary>
        /// Holds the code for the latest outcome. Several methods write it just before copying its
        /// integer value into Result.sErrCode, so it is per-instance state shared by those calls
        /// rather than a per-call local.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so a value can be placed inside a '...' T-SQL literal, for
        /// example O'Neil becomes O''Neil. A null value stays null, and String.Format writes a null
        /// argument as an empty string, so a null filter ends up as ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists the gifts that points can be exchanged for, by running pr_vippos_IntergralItem for
        /// a branch and item number. Each row of the first result table is mapped with
        /// DataRowToModel and the list is returned as JSON.
        /// </summary>
        public override Result GetExchangeLst(pos_giftParam param)
        {
            Result result = new Result();
            List<pos_giftResult> lmodel = new List<pos_giftResult>();
            result.bResult = false;
            StringBuilder strSql = new StringBuilder();
            // This guard opens every public method. When it fails, the method returns with only
            // errMsg set and no error code.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            SqlParameter[] parameters = {
                    new SqlParameter("@branchNo", SqlDbType.VarChar,10),
					new SqlParameter("@item_no", SqlDbType.VarChar,20)};
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.item_no;

            string msg = string.Empty;
            // RunProcedure reports failure through the out message rather than by throwing here.
            // An empty or whitespace msg is treated as success throughout this class.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntergralItem", parameters, "table1", out msg);
            if (string.IsNullOrWhiteSpace(msg))
            {

                // When the procedure returns no table, the call still succeeds, and the empty list
                // is serialized into oResult.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {

                    DataTable dt = ds.Tables[0];

                    foreach (DataRow dr in dt.Rows)
                    {

                        lmodel.Add(DataRowToModel(dr));
                    }
                }
                result.oResult = JsonHelp.ToString(lmodel);
                result.bResult = true;
                result.errMsg = "获取完成";
            }
            else
            {
                result.bResult = false;
                result.errMsg = msg;
            }
            return result;
        }

        /// <summary>
        /// Copies the exchange-item columns of one row into a pos_giftResult. A null row yields a
        /// model whose properties are all left at their defaults, including softid. The column
        /// names must match what pr_vippos_IntergralItem returns.
        /// </summary>
        private pos_giftResult DataRowToModel(DataRow row)
        {
            pos_giftResult model = new pos_giftResult();
            if (row != null)
            {
                // The -7 is written back onto each model so that it matches the value the entry
                // guard requires.
                model.softid = -7;
                model.item_no = row["item_no"].ToStringEx();
                model.give_num = row["give_num"].ToDecimalEx();
                model.min_point = row["min_point"].ToDecimalEx();
                model.more_money = row["more_money"].ToDecimalEx();
                model.memo = row["memo"].ToStringEx();
                model.item_name = row["item_name"].ToStringEx();
                model.item_subno = row["item_subno"].ToStringEx();
                model.item_barcode = row["item_barcode"].ToStringEx();
                model.item_unit_no = row["item_unit_no"].ToStringEx();
                model.item_clsno = row["item_clsno"].ToStringEx();
                model.item_brand = row["item_brand"].ToStringEx();
            }
            return model;
        }

        public override Result SaveScoreExchange(posGiftParam param, string key)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            if (param.company == "jrf")
            {
                #region jrf

                // This route skips the local card check, so the procedure is called even for a
                // card that is not in pos_t_vip_info. It carries an eighth parameter, @flow_from,
                // which the other local route does not send.
                SqlParameter[] parameters = {
                    new SqlParameter("@branchNo", SqlDbType.VarChar,10),
					new SqlParameter("@sUser", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@vip_no", SqlDbType.VarChar,50),
					new SqlParameter("@vipIntegral", SqlDbType.Decimal,14),
					new SqlParameter("@consAmt", SqlDbType.Decimal,14),
                    new SqlParameter("@sMemo", SqlDbType.VarChar,200),
                    new SqlParameter("@flow_from", SqlDbType.VarChar,1)};
                parameters[0].Value = param.branch_no;
                parameters[1].Value = param.oper_id;
                parameters[2].Value = param.sheet_no;
                parameters[3].Value = param.vip_no;
                parameters[4].Value = param.vip_integral;
                parameters[5].Value = param.cons_amt;
                parameters[6].Value = param.m_memo;
                // A blank flow_from is sent as "0". Any other value is passed as is; the parameter
                // is declared one character long.
                parameters[7].Value = string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from;
                string msg = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", parameters, "table1", out msg);
                string useJF = string.Empty;
                if (string.IsNullOrWhiteSpace(msg))
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];

                        // Assumes the procedure returns at least one row whenever it returns a
                        // table. The first column of that row is the value handed back as oResult.
                        useJF = dt.Rows[0][0].ToStringEx();
                    }
                    result.oResult = useJF;
                    result.bResult = true;
                    result.errMsg = "成功";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = msg;
                }
                return result;

                #endregion
            }
            else
            {
                // Counts rows whose card_id equals vip_no. Any match means the member is held in
                // this database, and points are changed locally without @flow_from.
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlEscape(param.vip_no) + "'") > 0)
                {
                    SqlParameter[] parameters = {
                    new SqlParameter("@branchNo", SqlDbType.VarChar,10),
					new SqlParameter("@sUser", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@vip_no", SqlDbType.VarChar,50),
					new SqlParameter("@vipIntegral", SqlDbType.Decimal,14),
					new SqlParameter("@consAmt", SqlDbType.Decimal,14),
                    new SqlParameter("@sMemo", SqlDbType.VarChar,200)};
                    parameters[0].Value = param.branch_no;
                    parameters[1].Value = param.oper_id;
                    parameters[2].Value = param.sheet_no;
                    parameters[3].Value = param.vip_no;
                    parameters[4].Value = param.vip_integral;
                    parameters[5].Value = param.cons_amt;
                    parameters[6].Value = param.m_memo;
                    string msg = string.Empty;
                    DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", parameters, "table1", out msg);
                    string useJF = string.Empty;
                    if (string.IsNullOrWhiteSpace(msg))
                    {
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];

                            useJF = dt.Rows[0][0].ToStringEx();
                        }
                        result.oResult = useJF;
                        result.bResult = true;
                        result.errMsg = "积分兑换完成";
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = msg;
                    }
                }
                else
                {
                    // Reached only when the card is not local. The address of the service that
                    // holds the member is resolved first.
                    string service = string.Empty;
                    // When isHT returns "1", the address is looked up by the member's card number.
                    // Otherwise it is looked up with the fixed key "vip_srv3_addr".
                    if (Utils.isHT() == "1")
                    {
                        service = new BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                    {
                        service = new BizHuiYuan().GetVipService("vip_srv3_addr");
                    }
                    // An empty address skips forwarding entirely, and execution falls through to
                    // the final return.
                    if (!string.IsNullOrWhiteSpace(service))
                    {
                        posGiftParam p = new posGiftParam();
                        // This assignment makes p refer to the caller's param object. Clearing
                        // company therefore changes the caller's argument as well, and the blank
                        // company is what gets serialized and sent.
                        p = param;
                        p.company = "";
                        // The serialized request is encoded with the first eight characters of
                        // key. A key shorter than eight characters makes Substring throw
                        // ArgumentOutOfRangeException, and a null key throws before anything is
                        // sent.
                        string sign = IOEDString.Request(JsonHelp.ToString(p), key.Substring(0, 8));
                        // The MD5 hash of the encoded text is sent alongside it, together with the
                        // full key.
                        string md5code = HashEncode.GetMD5(sign);
                        // The remote call's Result replaces the local one entirely and is returned
                        // unchanged, after it has been logged. The log entry is filed under
                        // BizHuiYuan.
                        result = BLUitils.UpDataYD(service + "/CashierService.ashx", sign, md5code, key, "scoreexchange");
                        Log.WriteInfo(typeof(BizHuiYuan), "会员积分兑换,积分加减 addr:" + service + ",sp:" + JsonHelp.ToString(p) + " ,strRet:" + JsonHelp.ToString(result));
                        return result;
                    }
                }
            }

            // Reached when the card is not local and no service address was found. The Result is
            // returned with no success flag or message set by this method.
            return result;
        }

        /// <summary>
        /// Pages through one member's sales detail, 20 rows per page, joined to item information.
        /// The rows are converted to vipSaleFlowResult objects and returned as JSON.
        /// </summary>
        public override Result SelectVipSaleFlow(vipSaleFlowParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // ROW_NUMBER is ordered over date, flow, item, sell way, price, quantity and amount.
            // This gives every row a fixed position, so consecutive pages neither overlap nor skip
            // rows.
            strSql.Append(@" Select	ROW_NUMBER() Over(order by a.oper_date, a.flow_no, a.item_no, a.sell_way, a.sale_price, a.sale_qnty, a.sale_money) as rowNum, a.flow_no,a.branch_no,a.source_price,a.sale_price,a.sale_zr As sale_zr,a.sale_qnty As sale_qnty,
a.sale_money As sale_money,a.cost_price,a.sell_way,a.oper_id, a.sale_man,a.counter_no,a.oper_date,a.other1 As sale_other1,
a.jh,a.work_group,a.card_id As vip_no,c.item_subno,c.item_name, c.item_subname,c.item_barcode,
c.item_valid_day,c.item_clsno,c.item_brand,c.item_brandname, c.item_unit_no,c.item_size");
            strSql.Append(" From view_sale_vip_detail a Left	Join view_item_info c On a.item_no = c.item_no");
            strSql.AppendFormat(" Where a.card_id = '{0}'", SqlEscape(param.vip_no));
            // For a page index p, the window is rows 20(p-1)+1 to 20p. For example, page 3 gives
            // rows 41 to 60. A page index of 0 or below gives a window ending at 0 or less, which
            // returns no rows.
            strSql.AppendFormat(@"  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20) + 1, param.pageIndex * 20);
            // No empty-result check is made. Success is reported whatever the query returns.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<vipSaleFlowResult> listSaleFlow = JsonHelp.DataTableChangeList<vipSaleFlowResult>(dt);
            result.oResult = JsonHelp.ToString(listSaleFlow);
            result.bResult = true;
            result.errMsg = "查询成功";


            return result;
        }

        /// <summary>
        /// Asks pr_vip_get_integralpay how many points can offset a sale and what would still be
        /// due. The inputs are branch, card type, available points, sale amount and amount payable.
        /// Negative results are turned into specific error codes.
        /// </summary>
        public override Result VipIntegralUse(posGiftParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@card_type", SqlDbType.VarChar,2),
					new SqlParameter("@integral", SqlDbType.Decimal,14),
					new SqlParameter("@sale_amt", SqlDbType.Decimal,14),
                    new SqlParameter("@needpay_amt", SqlDbType.Decimal,14)};
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.card_type;
            parameters[2].Value = param.vip_integral;
            parameters[3].Value = param.sale_amt;
            parameters[4].Value = param.needpay_amt;

            // The debug log writes the call out as an exec statement, with the same values that
            // are bound to the parameters.
            Log.WriteDebug(typeof(BizQianTaiGift), "会员积分抵现查询 exec pr_vip_get_integralpay  '" + param.branch_no + "','" + param.card_type + "'," + param.vip_integral + "," + param.sale_amt + "," + param.needpay_amt);
            string msg = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("pr_vip_get_integralpay", parameters, "table1", out msg);
            string useJF = string.Empty;
            Decimal needpay_amt = 0;//积分抵现后的应付金额
            ErrorCode errorCode;
            if (string.IsNullOrWhiteSpace(msg))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];

                    // Column 0 of the first row is the number of points to use, or a negative
                    // status. Column 1 is the amount payable after the offset.
                    useJF = dt.Rows[0][0].ToStringEx();
                    needpay_amt = dt.Rows[0][1].ToDecimalEx();
                    // The same first cell is read again as an integer to choose the status case.
                    // Only -1 to -4 are failures; 0 and any other value fall through to success.
                    int iResult = dt.Rows[0][0].ToIntEx();
                    switch (iResult)
                    {
                        // Each failure case sets bResult false, a readable message and the
                        // matching ErrorCode as text in sErrCode, then returns at once without
                        // filling oResult.
                        case -4:
                            result.bResult = false;
                            result.errMsg = "未满足最少使用积分！";
                            errorCode = ErrorCode.积分使用不满足条件;
                            result.sErrCode = ((int)errorCode).ToStringEx();
                            return result;
                        case -3:
                            result.bResult = false;
                            result.errMsg = "积分抵现方案最小积分单位为0，请检查设置！";
                            errorCode = ErrorCode.积分抵现方案最小积分单位为0;
                            result.sErrCode = ((int)errorCode).ToStringEx();
                            return result;
                        case -2:
                            result.bResult = false;
                            result.errMsg = "积分不够，无法抵现！";
                            errorCode = ErrorCode.积分不足;
                            result.sErrCode = ((int)errorCode).ToStringEx();
                            return result;
                        case -1:
                            result.bResult = false;
                            result.errMsg = "无可用积分抵现方案，请到后台【金卡】-【积分抵现规则设置】设置方案！";
                            errorCode = ErrorCode.无可用积分抵现方案;
                            result.sErrCode = ((int)errorCode).ToStringEx();
                            return result;

                    }
                }
                // When the procedure returned no table, this model is built from an empty points
                // string and an amount of 0, and the call still reports success.
                VipIntegralUse model = new VipIntegralUse();
                model.ret_integral = useJF.ToDecimalEx();
                model.ret_payamt = needpay_amt;
                result.oResult = JsonHelp.ToString(model);
                result.bResult = true;
                result.errMsg = "会员积分抵现查询计算完成";
            }
            else
            {
                result.bResult = false;
                result.errMsg = msg;
            }
            return result;
        }

        /// <summary>
        /// Writes off a gift voucher against a sale by running pr_vippos_lqsale with the voucher
        /// number, the sheet number as flow number, and a sale date.
        /// </summary>
        public override Result LqSale(GiftVerificationParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@lq_no", SqlDbType.VarChar,30),
					new SqlParameter("@flow_no", SqlDbType.VarChar,20),
                    new SqlParameter("@sale_date", SqlDbType.DateTime)};
            parameters[0].Value = param.stamp_no;
            parameters[1].Value = param.sheet_no;
            // A blank date_time is replaced by the current local time in yyyy-MM-dd HH:mm:ss form.
            // Either string is bound to a DateTime parameter and converted when the command runs,
            // so a date_time the provider cannot parse fails at that point.
            parameters[2].Value = string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time;

            Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销 exec pr_vippos_lqsale  '" + param.stamp_no + "','" + param.sheet_no + "','" + (string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time) + "'");
            string msg = string.Empty;
            // Success is decided only from the out message. The returned integer plays no part in
            // the Result.
            int iResult = DbHelperSQL.RunProcedure("pr_vippos_lqsale", parameters, out msg);

            ErrorCode errorCode;
            // Both outcomes set sErrCode: OK on success, or the write-off failure code together
            // with the procedure's message.
            if (string.IsNullOrWhiteSpace(msg))
            {
                errorCode = ErrorCode.OK;
                result.sErrCode = ((int)errorCode).ToStringEx();
                result.bResult = true;
                result.errMsg = "礼券核销完成";
            }
            else
            {
                errorCode = ErrorCode.礼券核销失败;
                result.sErrCode = ((int)errorCode).ToStringEx();
                result.bResult = false;
                result.errMsg = msg;
            }
            return result;
        }

        /// <summary>
        /// Runs pr_vippos_lquse, which the log text describes as validating and locking a voucher
        /// before write-off. It binds the voucher, item, branch, operator, terminal, member, amount
        /// used, sheet amount and flow number, then reads a status code and the voucher's terms
        /// from the first row.
        /// </summary>
        public override Result LqUseVerify(GiftUseVerifyParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            SqlParameter[] parameters = {
                    new SqlParameter("@lq_no", SqlDbType.VarChar,30),
					new SqlParameter("@item_no", SqlDbType.VarChar,13),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,6),
					new SqlParameter("@jh", SqlDbType.VarChar,6),
					new SqlParameter("@vip_no", SqlDbType.VarChar,20),
					new SqlParameter("@used", SqlDbType.Decimal,10),
                    new SqlParameter("@sheet_amt", SqlDbType.Decimal,18),
                    new SqlParameter("@flow_no", SqlDbType.VarChar,20)};
            parameters[0].Value = param.stamp_no;
            parameters[1].Value = param.item_no;
            parameters[2].Value = param.branch_no;
            parameters[3].Value = param.oper_id;
            parameters[4].Value = param.jh;
            parameters[5].Value = param.vip_no;
            parameters[6].Value = param.used;
            parameters[7].Value = param.sheet_amt;
            parameters[8].Value = param.sheet_no;

            // The logged statement repeats the nine bound values in parameter order, so it can be
            // run by hand in the same form.
            Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销前的验证及锁定 exec pr_vippos_lquse '" + param.stamp_no + "','" + param.item_no + "','" + param.branch_no + "','" + param.oper_id + "','" + param.jh + "','" + param.vip_no + "'," + param.used + "," + param.sheet_amt + ",'" + param.sheet_no + "'");
            string msg = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_lquse", parameters, "table1", out msg);
            string code = string.Empty;
            string err = string.Empty;
            if (string.IsNullOrWhiteSpace(msg))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];

                    // The procedure must return columns named code and err; a missing column makes
                    // DataRow's indexer throw.
                    code = dt.Rows[0]["code"].ToStringEx();
                    err = dt.Rows[0]["err"].ToStringEx();
                    switch (code)
                    {
                        // Only the codes listed here are treated as failures, and err is passed
                        // through as the message. "-4" and any code not listed fall through to
                        // success and are read as voucher terms.
                        case "-1":
                        case "-2":
                        case "-3":
                        case "-5":
                        case "-6":
                        case "-7":
                        case "-8":
                        case "-9":
                        case "-10":
                        case "-11":
                            result.bResult = false;
                            result.errMsg = err;
                            errorEr = ErrorCode.礼券核销完成前的验证及锁定失败;
                            result.sErrCode = ((int)errorEr).ToStringEx();
                            return result;
                    }

                    // On success, oResult carries the voucher's attribute, value, activity number,
                    // restriction type, alone flag and minimum amount, all taken from the same
                    // first row.
                    result.bResult = true;
                    GiftUseVerify model = new GiftUseVerify();
                    model.lq_attr = dt.Rows[0]["lq_attr"].ToStringEx();
                    model.lq_value = dt.Rows[0]["lq_value"].ToDecimalEx();
                    model.lqat_no = dt.Rows[0]["lqat_no"].ToStringEx();
                    model.limit_type = dt.Rows[0]["limit_type"].ToStringEx();
                    model.alone_flag = dt.Rows[0]["alone_flag"].ToStringEx();
                    model.low_amt = dt.Rows[0]["low_amt"].ToDecimalEx();
                    result.oResult = JsonHelp.ToString(model);
                }
                // Also reached when no table came back. In that case the call reports success with
                // oResult left unset.
                result.bResult = true;
                errorEr = ErrorCode.OK;
                result.sErrCode = ((int)errorEr).ToStringEx();
                result.errMsg = "礼券核销前的验证及锁定完成";
            }
            else
            {
                errorEr = ErrorCode.礼券核销完成前的验证及锁定失败;
                result.sErrCode = ((int)errorEr).ToStringEx();
                result.bResult = false;
                result.errMsg = msg;
            }
            return result;
        }

        /// <summary>
        /// Finds usable vouchers in one of two ways. With type "1" it lists all vouchers linked to
        /// a member through vip_lqinfo. Otherwise it looks up one voucher by lq_no and falls back
        /// to matching barcode. Both ways keep only statuses '4' and '5' and attach restriction
        /// lists to each voucher found.
        /// </summary>
        public override Result SelectLq(SelectGiftParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            if (param.type == "1")
            {
                // The same column list is used in all three queries of this method. Activity and
                // type details come through left joins, so a voucher with no matching vip_lqat or
                // vip_lqtype row still appears, with those columns null.
                strSql.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag
                         ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo
                         ,b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand 
                         ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag
                         from vip_lqinfo a,lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                // The member search is an inner join between vip_lqinfo and lq_info on lq_no. A
                // voucher linked to the member several times would therefore appear once per link.
                strSql.AppendFormat(@"  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlEscape(param.vip_no));
                // A date_type of "1" keeps only vouchers whose validity window strictly contains
                // the current server time. Any other value ignores the dates.
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(@" and b.start_date<GETDATE() and b.end_date>GETDATE() ");
                }
            }
            else
            {
                strSql.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag 
                        ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo
                        ,b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand 
                        ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag
                        from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat(@" where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(@" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                }
            }
            Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty result is not an error here: bResult stays true and sErrCode carries the
            // not-found code. Callers must check sErrCode to tell "none" from a real hit.
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                if (param.type == "1")
                {
                    errorEr = ErrorCode.未查询到礼券信息;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                    result.bResult = true;
                    result.errMsg = "查询成功,没有可使用礼券";

                    return result;
                }
                else
                {
                    // Second attempt for a single-voucher lookup: stamp_no is retried as a
                    // barcode, with the same status and date filters.
                    strSql = new StringBuilder();
                    strSql.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag 
                        ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo
                        ,b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand 
                        ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag
                        from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    strSql.AppendFormat(@" where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));
                    if (param.date_type == "1")
                    {
                        strSql.AppendFormat(@" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                    }
                    dt = DbHelperSQL.QueryTable(strSql.ToString());
                    if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                    {
                        errorEr = ErrorCode.未查询到礼券信息;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        result.bResult = true;
                        result.errMsg = "查询成功,没有可使用礼券";

                        return result;
                    }

                }
            }
            List<lq_infoResult> ListLqinfo = JsonHelp.DataTableChangeList<lq_infoResult>(dt);
            foreach (lq_infoResult model in ListLqinfo)
            {
                // Restriction types are paired: "1" and "4" load restricted items, "2" and "5"
                // classes, "3" and "6" brands. Any other value attaches nothing. The helpers
                // return null when the activity has no rows.
                switch (model.limit_type)
                {
                    case "1":
                    case "4":
                        model.limitItemList = SelectLimitItem(model.lqat_no, null);
                        break;
                    case "2":
                    case "5":
                        model.limitClsList = SelectLimitCls(model.lqat_no, null);
                        break;
                    case "3":
                    case "6":
                        model.limitBrandList = SelectLimitBrand(model.lqat_no, null);
                        break;
                }
            }
            errorEr = ErrorCode.OK;
            result.sErrCode = ((int)errorEr).ToStringEx();
            result.oResult = JsonHelp.ToString(ListLqinfo);
            result.bResult = true;
            result.errMsg = "查询成功";

            return result;
        }

        /// <summary>
        /// Works like SelectLq, but also selects vip_lqat.limit_type_no and maps seven restriction
        /// types to seven separate tables. Each restriction row then carries is_cy, and a voucher
        /// can end up with two different restriction lists.
        /// </summary>
        public override Result SelectLq_new(SelectGiftParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            if (param.type == "1")
            {
                strSql.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag
                         ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo
                         ,b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand 
                         ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag
                         from vip_lqinfo a,lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat(@"  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlEscape(param.vip_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(@" and b.start_date<GETDATE() and b.end_date>GETDATE() ");
                }
            }
            else
            {
                strSql.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag 
                        ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo
                        ,b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand 
                        ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag
                        from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat(@" where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(@" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                }
            }
            Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                if (param.type == "1")
                {
                    errorEr = ErrorCode.未查询到礼券信息;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                    result.bResult = true;
                    result.errMsg = "查询成功,没有可使用礼券";

                    return result;
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag 
                        ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo
                        ,b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand 
                        ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag
                        from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    strSql.AppendFormat(@" where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));
                    if (param.date_type == "1")
                    {
                        strSql.AppendFormat(@" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                    }
                    dt = DbHelperSQL.QueryTable(strSql.ToString());
                    if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                    {
                        errorEr = ErrorCode.未查询到礼券信息;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        result.bResult = true;
                        result.errMsg = "查询成功,没有可使用礼券";

                        return result;
                    }

                }
            }
            List<lqInfo_NewResult> ListLqinfo = JsonHelp.DataTableChangeList<lqInfo_NewResult>(dt);
            foreach (lqInfo_NewResult model in ListLqinfo)
            {
                // Here each limit_type value from "1" to "7" has its own table: items, classes,
                // brands, suppliers, brand names, seasons and years.
                switch (model.limit_type)
                {
                    case "1":
                        model.limitItemList = SelectLimitItemNew(model.lqat_no, null);
                        break;
                    case "2":
                        model.limitClsList = SelectLimitClsNew(model.lqat_no, null);
                        break;
                    case "3":
                        model.limitBrandList = SelectLimitBrandNew(model.lqat_no, null);
                        break;
                    case "4":
                        model.limitSupList = SelectLimitSupNew(model.lqat_no, null);
                        break;
                    case "5":
                        model.limitBrandnameList = SelectLimitBrandNameNew(model.lqat_no, null);
                        break;
                    case "6":
                        model.limitSeasonList = SelectLimitSeasonNew(model.lqat_no, null);
                        break;
                    case "7":
                        model.limitYearList = SelectLimitYearNew(model.lqat_no, null);
                        break;
                }
                // The activity's limit_type_no selects a second restriction kind, loaded only if
                // that list is still empty. For example, limit_type "1" with limit_type_no "3"
                // yields both an item list and a brand list. When both name the same kind and the
                // first lookup found rows, the query is not repeated.
                switch (model.limit_type_no)
                {
                    case "1":
                        if (model.limitItemList == null || model.limitItemList.Count <= 0)
                        {
                            model.limitItemList = SelectLimitItemNew(model.lqat_no, null);
                        }
                        break;
                    case "2":
                        if (model.limitClsList == null || model.limitClsList.Count <= 0)
                        {
                            model.limitClsList = SelectLimitClsNew(model.lqat_no, null);
                        }
                        break;
                    case "3":
                        if (model.limitBrandList == null || model.limitBrandList.Count <= 0)
                        {
                            model.limitBrandList = SelectLimitBrandNew(model.lqat_no, null);
                        }
                        break;
                    case "4":
                        if (model.limitSupList == null || model.limitSupList.Count <= 0)
                        {
                            model.limitSupList = SelectLimitSupNew(model.lqat_no, null);
                        }
                        break;
                    case "5":
                        if (model.limitBrandnameList == null || model.limitBrandnameList.Count <= 0)
                        {
                            model.limitBrandnameList = SelectLimitBrandNameNew(model.lqat_no, null);
                        }
                        break;
                    case "6":
                        if (model.limitSeasonList == null || model.limitSeasonList.Count <= 0)
                        {
                            model.limitSeasonList = SelectLimitSeasonNew(model.lqat_no, null);
                        }
                        break;
                    case "7":
                        if (model.limitYearList == null || model.limitYearList.Count <= 0)
                        {
                            model.limitYearList = SelectLimitYearNew(model.lqat_no, null);
                        }
                        break;
                }
            }
            errorEr = ErrorCode.OK;
            result.sErrCode = ((int)errorEr).ToStringEx();
            result.oResult = JsonHelp.ToString(ListLqinfo);
            result.bResult = true;
            result.errMsg = "查询成功";

            return result;
        }

        /// <summary>
        /// Returns one restriction list for an activity number, using the same pairing of
        /// limit_type values as SelectLq. An unknown limit_type, or an activity with no rows, still
        /// reports success, with oResult left unset.
        /// </summary>
        public override Result SelectLqatInfo(SelectGiftTypeParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            switch (param.limit_type)
            {
                case "1":
                case "4":
                    List<lq_limititem> listItem = SelectLimitItem(param.lqat_no, null);
                    if (listItem != null)
                    {
                        result.oResult = JsonHelp.ToString(listItem);
                    }
                    break;
                case "2":
                case "5":
                    List<lq_limitcls> listcls = SelectLimitCls(param.lqat_no, null);
                    if (listcls != null)
                    {
                        result.oResult = JsonHelp.ToString(listcls);
                    }
                    break;
                case "3":
                case "6":
                    List<lq_limitbrand> listBrand = SelectLimitBrand(param.lqat_no, null);
                    if (listBrand != null)
                    {
                        result.oResult = JsonHelp.ToString(listBrand);
                    }
                    break;
            }

            errorEr = ErrorCode.OK;
            result.sErrCode = ((int)errorEr).ToStringEx();
            result.bResult = true;
            result.errMsg = "查询成功";

            return result;
        }
        /// <summary>
        /// Reads restricted items. Each filter is added only when it is non-blank, after the WHERE
        /// 1=1 base, so passing two blanks returns the whole table. Returns null rather than an
        /// empty list when nothing matches, which is why callers test for null or Count.
        /// </summary>
        public List<lq_limititem> SelectLimitItem(string lqat_no, string item_no)
        {
            List<lq_limititem> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,item_no  from lq_limititem where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_no))
                strSql.AppendFormat(" and item_no='{0}' ", SqlEscape(item_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limititem>(dt);
            return list;
        }
        /// <summary>
        /// Same pattern as SelectLimitItem, for the restricted class numbers of an activity.
        /// </summary>
        public List<lq_limitcls> SelectLimitCls(string lqat_no, string cls_no)
        {
            List<lq_limitcls> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,cls_no  from lq_limitcls where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(cls_no))
                strSql.AppendFormat(" and cls_no='{0}' ", SqlEscape(cls_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitcls>(dt);
            return list;
        }
        /// <summary>
        /// Same pattern as SelectLimitItem, for the restricted brand numbers of an activity.
        /// </summary>
        public List<lq_limitbrand> SelectLimitBrand(string lqat_no, string brand_no)
        {
            List<lq_limitbrand> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,brand_no  from lq_limitbrand where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(brand_no))
                strSql.AppendFormat(" and brand_no='{0}' ", SqlEscape(brand_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitbrand>(dt);
            return list;
        }

        /// <summary>
        /// Same as SelectLimitItem, but also reads is_cy so that the SelectLq_new result carries it
        /// for each item.
        /// </summary>
        public List<lq_limititem> SelectLimitItemNew(string lqat_no, string item_no)
        {
            List<lq_limititem> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,item_no,is_cy  from lq_limititem where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_no))
                strSql.AppendFormat(" and item_no='{0}' ", SqlEscape(item_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limititem>(dt);
            return list;
        }
        /// <summary>
        /// Class variant that also reads is_cy; it returns null when no rows match.
        /// </summary>
        public List<lq_limitcls> SelectLimitClsNew(string lqat_no, string cls_no)
        {
            List<lq_limitcls> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,cls_no,is_cy   from lq_limitcls where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(cls_no))
                strSql.AppendFormat(" and cls_no='{0}' ", SqlEscape(cls_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitcls>(dt);
            return list;
        }
        /// <summary>
        /// Brand-number variant that also reads is_cy; it returns null when no rows match.
        /// </summary>
        public List<lq_limitbrand> SelectLimitBrandNew(string lqat_no, string brand_no)
        {
            List<lq_limitbrand> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,brand_no,is_cy   from lq_limitbrand where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(brand_no))
                strSql.AppendFormat(" and brand_no='{0}' ", SqlEscape(brand_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitbrand>(dt);
            return list;
        }
        /// <summary>
        /// Reads brand-name restrictions. The brand_name argument is matched against the
        /// item_brandname column.
        /// </summary>
        public List<lq_limitbrandname> SelectLimitBrandNameNew(string lqat_no, string brand_name)
        {
            List<lq_limitbrandname> list = null;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select lqat_no,item_brandname,is_cy   from lq_limitbrandname where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(brand_name))
                strSql.AppendFormat(" and item_brandname='{0}' ", SqlEscape(brand_name));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitbrandname>(dt);
            return list;
        }

        /// <summary>
        /// Reads season restrictions, optionally narrowed to one item_season value.
        /// </summary>
        public List<lq_limitseason> SelectLimitSeasonNew(string lqat_no, string item_season)
        {
            List<lq_limitseason> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,item_season,is_cy   from lq_limitseason where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_season))
                strSql.AppendFormat(" and item_season='{0}' ", SqlEscape(item_season));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitseason>(dt);
            return list;
        }
        /// <summary>
        /// Reads year restrictions, optionally narrowed to one item_year value.
        /// </summary>
        public List<lq_limityear> SelectLimitYearNew(string lqat_no, string item_year)
        {
            List<lq_limityear> list = null;
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" select lqat_no,item_year,is_cy   from lq_limityear where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_year))
                strSql.AppendFormat(" and item_year='{0}' ", SqlEscape(item_year));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limityear>(dt);
            return list;
        }

        /// <summary>
        /// Reads supplier restrictions, optionally narrowed to one supplier number.
        /// </summary>
        public List<lq_limitsup> SelectLimitSupNew(string lqat_no, string sup_no)
        {
            List<lq_limitsup> list = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select lqat_no,sup_no,is_cy   from lq_limitsup where 1=1 ");
            if (!string.IsNullOrWhiteSpace(lqat_no))
                strSql.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(sup_no))
                strSql.AppendFormat(" and sup_no='{0}' ", SqlEscape(sup_no));
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return list;
            }
            list = JsonHelp.DataTableChangeList<lq_limitsup>(dt);
            return list;
        }
        /// <summary>
        /// Computes the points a sale earns, through pr_get_vip_integral_local_output and its
        /// output parameter. First it checks that the procedure exists, then it maps the caller's
        /// member type to a local type_id.
        /// </summary>
        public override Result GetVipJf(GetVipJfParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取积分失败";
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Looks the procedure up by name in sysobjects. If it is absent, the call stops with a
            // dedicated error code instead of failing inside RunProcedureValue.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_get_vip_integral_local_output'") <= 0)
            {
                result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                result.sErrCode = ((int)ErrorCode.数据库缺失存储过程).ToStringEx();
                return result;
            }
            // The incoming vip_type is matched against wmb_type, and the first type_id found
            // becomes @card_type. When nothing matches, the result of ToStringEx on the missing
            // value is sent instead.
            string vip_type = DbHelperSQL.GetSingle(" select [type_id] from pos_t_vip_type where wmb_type in('" + SqlEscape(param.vip_type) + "')").ToStringEx();
            SqlParameter[] param_zy = {
                     new SqlParameter("@flow_no", SqlDbType.VarChar,16),
                    new SqlParameter("@sell_way", SqlDbType.VarChar,1),
                    new SqlParameter("@is_integral", SqlDbType.VarChar,1),
					new SqlParameter("@card_type", SqlDbType.VarChar,10),
					new SqlParameter("@vip_flag", SqlDbType.VarChar,3),
					new SqlParameter("@total_integral_return", SqlDbType.Decimal,14) };
            param_zy[0].Value = param.sheet_no;
            param_zy[1].Value = param.sell_way;
            param_zy[2].Value = param.is_integral;
            param_zy[3].Value = vip_type;
            // The member flag is sent as a composite value: "0|1" when vip_flag is "1", and "0|0"
            // for anything else, including null.
            param_zy[4].Value = param.vip_flag == "1" ? "0|1" : "0|0";
            // Only @total_integral_return is an output. Its name is passed to RunProcedureValue
            // below so that the helper can read it back.
            param_zy[5].Direction = ParameterDirection.Output;
            // This log entry is filed under BizAndroidCuXiao, and it prints the original vip_flag
            // rather than the composite value actually sent.
            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取积分结果：exec pr_get_vip_integral_local_output " + param.sheet_no + "','" + param.sell_way + "','" + param.is_integral + "','" + vip_type + "','" + param.vip_flag + "',@total_integral_return output");
            string msg_zy = "";
            // oResult is set to the out string filled by RunProcedureValue, and bResult is true
            // whatever that string holds. The integer return value is not part of the Result.
            int result_zy = DbHelperSQL.RunProcedureValue("pr_get_vip_integral_local_output", param_zy, "@total_integral_return", out msg_zy);
            result.oResult = msg_zy;
            result.bResult = true;
            result.errMsg = "获取完成";
            return result;
        }
         
        /// <summary>
        /// Always throws NotImplementedException, so callers receive an exception rather than a
        /// Result.
        /// </summary>
        public override Result TgLqSale(TGGiftVerificationParam param) 
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// Also always throws NotImplementedException with the same message.
        /// </summary>
        public override Result SelectTgLq(TGGiftVerificationParam param) 
        {
            throw new NotImplementedException("无此接口");
        }
    }
}
