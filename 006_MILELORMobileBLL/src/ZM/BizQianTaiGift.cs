/*
 * Serves the point-of-sale front end for member points and gift coupons: listing items that can be
 * bought with points, posting point exchanges, paging a member's sales lines, working out how much
 * points can pay, and checking, locking, confirming and looking up coupons. Every public method
 * first requires a non-null argument whose softid equals -4; otherwise it returns a Result
 * carrying the enterprise-ID error message. Past that gate, work goes either to a stored procedure
 * through DbHelperSQL with typed SqlParameters, or to SQL text built with values passed through
 * SqlSafe. The outcome is packed into a Result as bResult, errMsg, an optional sErrCode and
 * oResult, which is usually a JSON string. Coupon lookups add restriction lists fetched from
 * ZY.BizQianTaiGift by lqat_no. A "jrf" point exchange for a card not found locally is forwarded
 * to a remote cashier service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.Mobile.Model;
using MILELOR.Utility;



namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 前台礼券相关BLL
    /// </summary>
    public class BizQianTaiGift : IQianTaiGiftBLL
    {
        /// <summary>
        /// Scratch holder for the current call's error code. Each method that uses it assigns it
        /// right before converting it to int and then to string for sErrCode, so its value carries
        /// no meaning between calls.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so a value stays inside the '...' literal it is spliced into,
        /// e.g. O'Brien becomes O''Brien. Null passes through as null, and no other character is
        /// changed.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取积分兑换商品
        /// </summary>
        public override Result GetExchangeLst(MILELOR.Mobile.Model.pos_giftParam param)
        {
            // Runs pr_vippos_IntergralItem for the given branch and item and turns each row of its
            // first result table into a pos_giftResult. On success, oResult is the JSON of that
            // list.
            Result result = new Result();
            List<MILELOR.Mobile.Model.pos_giftResult> lstPar = new List<Model.pos_giftResult>();
            // bResult starts false so that the enterprise-ID rejection further down returns a
            // failure without setting it again.
            result.bResult = false;
            StringBuilder sb = new StringBuilder();
            if (param != null && param.softid == -4)
            {
                SqlParameter[] parameters ={
                                                 new SqlParameter("@branchNo", SqlDbType.VarChar,10),
                                                 new SqlParameter("@item_no", SqlDbType.VarChar,20)
                                             };
                parameters[0].Value = param.branch_no;
                parameters[1].Value = param.item_no;
                string err = string.Empty;
                // The procedure name is spelled IntergralItem here and must match the database
                // object exactly. A non-blank err is the only thing this method treats as failure.
                DataSet dsi = DbHelperSQL.RunProcedure("pr_vippos_IntergralItem", parameters, "table1", out err);
                if (string.IsNullOrWhiteSpace(err))
                {
                    // A missing DataSet, or one with no tables, is not an error: the method still
                    // reports success, with the JSON of an empty list.
                    if (dsi != null && dsi.Tables != null && dsi.Tables.Count > 0)
                    {
                        DataTable dtGift = dsi.Tables[0];
                        foreach (DataRow dr in dtGift.Rows)
                        {
                            lstPar.Add(DataRowToModel(dr));
                        }
                    }
                    result.oResult = JsonHelp.ToString(lstPar);
                    result.bResult = true;
                    result.errMsg = "获取完成";
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = err;
                }

                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

        }



        /// <summary>
        /// Maps one row of the exchange-item table to pos_giftResult by column name. Every named
        /// column must exist in the row, and values go through ToStringEx or ToDecimalEx. A null
        /// row yields a model with default field values.
        /// </summary>
        private pos_giftResult DataRowToModel(DataRow row)
        {
            pos_giftResult model = new pos_giftResult();
            if (row != null)
            {
                // softid is not read from the row; it is set to -4, the same value the public
                // methods demand of incoming parameters.
                model.softid = -4;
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
        /// <summary>
        /// 积分兑换
        /// </summary>
        public override Result SaveScoreExchange(MILELOR.Mobile.Model.posGiftParam param, string key)
        {
            // Posts a point add or deduct through pr_vippos_IntegralAddDec and returns the sheet
            // number it generates as oResult. Any company other than "jrf" goes straight to the
            // local procedure with @flow_from. "jrf" uses the local procedure only when the card
            // exists in pos_t_vip_info; otherwise the request is forwarded to a remote service.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                if (param.company != "jrf")
                {                    
                    SqlParameter[] parameters ={
                                                 new SqlParameter("@branchNo", SqlDbType.VarChar,10),
                                                 new SqlParameter("@sUser", SqlDbType.VarChar,20),
                                                 new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                 new SqlParameter("@vip_no", SqlDbType.VarChar,50),
                                                 new SqlParameter("@vipIntegral", SqlDbType.Decimal,14),
                                                 new SqlParameter("@consAmt", SqlDbType.Decimal,14),
                                                 new SqlParameter("@sMemo", SqlDbType.VarChar,200),
                                                 new SqlParameter("@flow_from", SqlDbType.VarChar,1)
                                             };
                    parameters[0].Value = param.branch_no;
                    parameters[1].Value = param.oper_id;
                    parameters[2].Value = param.sheet_no;
                    parameters[3].Value = param.vip_no;
                    parameters[4].Value = param.vip_integral;
                    parameters[5].Value = param.cons_amt;
                    parameters[6].Value = param.m_memo;
                    parameters[7].Value = string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from;//0.正常积分兑换(兑换商品) 1.积分兑换彩票 2.积分兑换红包 3.积分兑换中国移动话费
                    string err = string.Empty;
                    // The first cell of the procedure's first result table is taken as the
                    // generated sheet number.
                    DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", parameters, "table1", out err);
                    string dbSheetNo = string.Empty;//积分兑换生成的单号
                    if (string.IsNullOrWhiteSpace(err))
                    {
                        if (ds!=null&&ds.Tables!=null&&ds.Tables.Count>0)
                        {
                            DataTable dt = ds.Tables[0];
                            // Rows[0] assumes the first table has at least one row; a table with
                            // zero rows throws here instead of giving an empty sheet number.
                            dbSheetNo = dt.Rows[0][0].ToStringEx();
                        }
                        // When no DataSet or table comes back, oResult stays an empty string while
                        // bResult is still true.
                        result.oResult = dbSheetNo;
                        result.bResult = true;
                        result.errMsg = "积分兑换完成";
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = err;
                    }

                    return result;
                }
                else
                {

                    // For company "jrf", the card counts as local when pos_t_vip_info has at least
                    // one row whose card_id equals vip_no. The value is quote-doubled by SqlSafe
                    // because it is spliced into the WHERE text.
                    if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlSafe(param.vip_no) + "'") > 0)
                    {
                        // This parameter list has no @flow_from entry, unlike the non-jrf branch
                        // above; the remaining seven values are filled the same way.
                        SqlParameter[] parameters ={
                                                 new SqlParameter("@branchNo", SqlDbType.VarChar,10),
                                                 new SqlParameter("@sUser", SqlDbType.VarChar,20),
                                                 new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                                 new SqlParameter("@vip_no", SqlDbType.VarChar,50),
                                                 new SqlParameter("@vipIntegral", SqlDbType.Decimal,14),
                                                 new SqlParameter("@consAmt", SqlDbType.Decimal,14),
                                                 new SqlParameter("@sMemo", SqlDbType.VarChar,200)
                                             };
                        parameters[0].Value = param.branch_no;
                        parameters[1].Value = param.oper_id;
                        parameters[2].Value = param.sheet_no;
                        parameters[3].Value = param.vip_no;
                        parameters[4].Value = param.vip_integral;
                        parameters[5].Value = param.cons_amt;
                        parameters[6].Value = param.m_memo;

                        string err = string.Empty;
                        DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", parameters, "table1", out err);
                        string dbSheetNo = string.Empty;//积分兑换生成的单号
                        if (string.IsNullOrWhiteSpace(err))
                        {
                            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                            {
                                DataTable dt = ds.Tables[0];
                                dbSheetNo = dt.Rows[0][0].ToStringEx();
                            }
                            result.oResult = dbSheetNo;
                            result.bResult = true;
                            result.errMsg = "积分兑换完成";
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = err;
                        }
                    }
                    else
                    {
                        // The card was not found locally, so the remote service address is looked
                        // up through ZY.BizHuiYuan.GetVipService. The lookup is keyed by the card
                        // number when Utils.isHT() returns "1", and by the fixed key
                        // "vip_srv3_addr" otherwise.
                        string addr = string.Empty;
                        //1 返回卡号是15位的到888 2 返回卡号12或者非15的到这里
                        if (Utils.isHT() == "1")
                        {                            
                            addr = new ZY.BizHuiYuan().GetVipService(param.vip_no);
                        }
                        else
                        {
                            addr = new ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
                        }
                        // A blank address skips the remote call, and the method falls through to
                        // return the Result as it was constructed.
                        if (!string.IsNullOrWhiteSpace(addr))
                        {
                            #region 请求远端
                            posGiftParam gparam = new posGiftParam();
                            // After this assignment gparam and param are the same object. Setting
                            // company to empty therefore changes the caller's param too, and the
                            // outgoing JSON carries an empty company.
                            gparam = param;
                            gparam.company = "";
                            string strJson = JsonHelp.ToString(gparam);
                            // The JSON is transformed by IOEDString.Request using the first eight
                            // characters of key. key must be non-null and at least eight
                            // characters long, or Substring throws.
                            strJson = IOEDString.Request(strJson, key.Substring(0, 8));
                            // The MD5 is computed over the transformed text, not over the plain
                            // JSON, and both are sent together.
                            string md5 = HashEncode.GetMD5(strJson);
                            // BLUitils.UpDataYD posts to the address's CashierService.ashx with
                            // the action name "scoreexchange". Its Result is returned to the
                            // caller as received, after logging.
                            result = BLUitils.UpDataYD(addr + "/CashierService.ashx", strJson, md5, key, "scoreexchange");
                            // The log writes the parameter JSON before transformation, together
                            // with the remote Result, under the BizHuiYuan type.
                            Log.WriteInfo(typeof(BizHuiYuan), "会员积分兑换,积分加减 addr:" + addr + ",sp:" + JsonHelp.ToString(gparam) + " ,strRet:" + JsonHelp.ToString(result));
                            return result;
                            #endregion
                        }
                    }
                    // Reached only after a local jrf exchange or when no remote address was found;
                    // the remote path has already returned.
                    return result;
                }
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

        }
        /// <summary>
        /// 积分查询
        /// </summary>
        public override Result SelectVipSaleFlow(MILELOR.Mobile.Model.vipSaleFlowParam param)
        {
            // Returns one page of a member's sales lines from view_sale_vip_detail left-joined to
            // view_item_info, 20 rows per page, as JSON of vipSaleFlowResult. It reports success
            // even when the page is empty.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                // The inner query numbers every matching row, and the outer query keeps one 20-row
                // window of those numbers.
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select * from ( ");
                // The paging order is oper_date, then flow number and line columns, so rows with
                // the same oper_date keep a stable order across pages.
                strSql.Append(" Select\tROW_NUMBER() Over(order by a.oper_date, a.flow_no, a.item_no, a.sell_way, a.sale_price, a.sale_qnty, a.sale_money) as rowNum, a.flow_no,a.branch_no,a.source_price,a.sale_price,a.sale_zr As sale_zr,a.sale_qnty As sale_qnty,");
                strSql.Append("a.sale_money As sale_money,a.cost_price,a.sell_way,a.oper_id, a.sale_man,a.counter_no,a.oper_date,a.other1 As sale_other1,");
                strSql.Append("a.jh,a.work_group,a.card_id As vip_no,c.item_subno,c.item_name, c.item_subname,c.item_barcode,");
                strSql.Append("c.item_valid_day,c.item_clsno,c.item_brand,c.item_brandname, c.item_unit_no,c.item_size");
                strSql.Append(" From view_sale_vip_detail a Left	Join view_item_info c On a.item_no = c.item_no");
                strSql.AppendFormat(" Where a.card_id = '{0}'", SqlSafe(param.vip_no));
                // Page bounds are 1-based. pageIndex 1 selects rowNum 1 to 20, and pageIndex 3
                // selects (3-1)*20+1 = 41 to 3*20 = 60. A pageIndex of 0 or below gives an upper
                // bound under 1, so no rows come back.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
                DataTable dtI = DbHelperSQL.QueryTable(strSql.ToString());
                List<vipSaleFlowResult> lstUp = JsonHelp.DataTableChangeList<vipSaleFlowResult>(dtI);
                result.oResult = JsonHelp.ToString(lstUp);
                result.bResult = true;
                result.errMsg = "查询成功";
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }

        /// <summary>
        /// 积分抵现
        /// </summary>
        public override Result VipIntegralUse(MILELOR.Mobile.Model.posGiftParam param)
        {
            // Asks pr_vip_get_integralpay how many points can be used on a sale and what cash
            // amount they cover. The first column of the first row serves as both status and
            // result. Values -1 to -4 map to specific error codes; any other value is taken as the
            // point count, with the second column as the cash amount.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {

                SqlParameter[] parameters ={
                                                 new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                                                 new SqlParameter("@card_type", SqlDbType.VarChar,2),
                                                 new SqlParameter("@integral", SqlDbType.Decimal,14),
                                                 new SqlParameter("@sale_amt", SqlDbType.Decimal,14),
                                                 new SqlParameter("@needpay_amt", SqlDbType.Decimal,14)
                                             };
                parameters[0].Value = param.branch_no;
                parameters[1].Value = param.card_type;
                parameters[2].Value = param.vip_integral;
                parameters[3].Value = param.sale_amt;
                parameters[4].Value = param.needpay_amt;
                // The debug log writes an exec statement matching the call, with the string
                // arguments quoted, so the same call can be rerun by hand against the database.
                Log.WriteDebug(typeof(BizQianTaiGift), "会员积分抵现查询 exec pr_vip_get_integralpay  '" + param.branch_no + "','" + param.card_type + "'," + param.vip_integral + "," + param.sale_amt + "," + param.needpay_amt);
                string err = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_vip_get_integralpay", parameters, "table1", out err);
                string ret = string.Empty;
                decimal decAmt = 0;
                if (string.IsNullOrWhiteSpace(err))
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dtScore = ds.Tables[0];
                        // ret and decAmt are read before the status check. On an error status they
                        // go unused, because the switch returns early.
                        ret = dtScore.Rows[0][0].ToStringEx();
                        decAmt = dtScore.Rows[0][1].ToDecimalEx();
                        // Worked cases: a first cell of -2 returns SCORE_NOT_ENOUGH with bResult
                        // false. A first cell of 150 with a second cell of 1.50 reaches default,
                        // giving ret_integral 150 and ret_payamt 1.50.
                        int flag = dtScore.Rows[0][0].ToIntEx(); 
                        switch (flag)
                        {   case -4:
                                result.bResult = false;
                                result.errMsg = "未满足最少使用积分！";
                                errorEr = ErrorCode.SCORE_UNREACH_MIN;
                                result.sErrCode = ((int)errorEr).ToStringEx();
                                return result;
                            case -3:
                                result.bResult = false;
                                result.errMsg = "积分抵现方案最小积分单位为0，请检查设置！";
                                errorEr = ErrorCode.SCORE_SET_ERROR;
                                result.sErrCode = ((int)errorEr).ToStringEx();
                                return result;
                            case -2:
                                result.bResult = false;
                                result.errMsg = "积分不够，无法抵现！";
                                errorEr = ErrorCode.SCORE_NOT_ENOUGH;
                                result.sErrCode = ((int)errorEr).ToStringEx();
                                return result;
                            case -1:
                                result.bResult = false;
                                result.errMsg = "无可用积分抵现方案，请到后台【金卡】-【积分抵现规则设置】设置方案！";
                                errorEr = ErrorCode.SCORE_SET_ERROR2;
                                result.sErrCode = ((int)errorEr).ToStringEx();
                                return result;
                            default:
                                //正常情况
                                break;
                        }
                    }
                    // This object is also built when no table came back. decAmt then keeps its
                    // initial 0, so the reply is a success with ret_payamt 0.
                    VipIntegralUse vipIntegralUse = new VipIntegralUse();
                    vipIntegralUse.ret_integral = ret.ToDecimalEx();
                    vipIntegralUse.ret_payamt = decAmt;
                    result.oResult = JsonHelp.ToString(vipIntegralUse);
                    result.bResult = true;
                    result.errMsg = "会员积分抵现查询计算完成";
                }
                else
                {
                    // A procedure error does not set sErrCode; only the four status codes above
                    // do.
                    result.bResult = false;
                    result.errMsg = err;
                }

                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        #region 普通礼券使用规则


        /// <summary>
        /// 礼券核销确认
        /// </summary>
        public override Result LqSale(MILELOR.Mobile.Model.GiftVerificationParam param)
        {
            // Confirms use of a coupon by calling pr_vippos_lqsale with the coupon number, the
            // sale sheet number and a sale time. Success depends only on err being blank, and
            // sErrCode is set to SUCCESS or LQSALE_FAIL accordingly.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                SqlParameter[] parameters ={
                                                 new SqlParameter("@lq_no", SqlDbType.VarChar,30),
                                                 new SqlParameter("@flow_no", SqlDbType.VarChar,20),
                                                 new SqlParameter("@sale_date", SqlDbType.DateTime)
                                             };
                parameters[0].Value = param.stamp_no;
                parameters[1].Value = param.sheet_no;
                // When date_time is blank, the current local time is sent as text in yyyy-MM-dd
                // HH:mm:ss form. A supplied date_time string is passed to the DateTime parameter
                // as given.
                parameters[2].Value = string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time;
                // The log evaluates DateTime.Now again, so the logged time can differ slightly
                // from the value actually sent.
                Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销 exec pr_vippos_lqsale '" + param.stamp_no + "','" + param.sheet_no + "','" + (string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time) + "'");
                string err = string.Empty;
                int flag = DbHelperSQL.RunProcedure("pr_vippos_lqsale", parameters, out err);
                if (string.IsNullOrWhiteSpace(err))
                {
                    errorEr = ErrorCode.SUCCESS;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                    result.bResult = true;
                    result.errMsg = "礼券核销完成";
                }
                else
                {
                    errorEr = ErrorCode.LQSALE_FAIL;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                    result.bResult = false;
                    result.errMsg = err;
                }

                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }

        /// <summary>
        /// 礼券核销前的验证及锁定
        /// </summary>
        public override Result LqUseVerify(MILELOR.Mobile.Model.GiftUseVerifyParam param)
        {
            // Checks a coupon against the sale and locks it through pr_vippos_lquse before it is
            // used. The first row of the first table carries code and err. The listed negative
            // codes become LQUSE_FAIL with the procedure's err text; otherwise the coupon's value
            // and limits are returned as GiftUseVerify JSON.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                SqlParameter[] parameters ={
                                                 new SqlParameter("@lq_no", System.Data.SqlDbType.VarChar,30),
                                                 new SqlParameter("@item_no", System.Data.SqlDbType.VarChar,13),
                                                 new SqlParameter("@branch_no", System.Data.SqlDbType.VarChar,6),
                                                 new SqlParameter("@oper_id", System.Data.SqlDbType.VarChar,6),
                                                 new SqlParameter("@jh", System.Data.SqlDbType.VarChar,6),
                                                 new SqlParameter("@vip_no", System.Data.SqlDbType.VarChar,20),
                                                 new SqlParameter("@used", System.Data.SqlDbType.Decimal,10),
                                                 new SqlParameter("@sheet_amt", System.Data.SqlDbType.Decimal,18),
                                                 new SqlParameter("@flow_no", System.Data.SqlDbType.VarChar,20)
                                             };
                parameters[0].Value = param.stamp_no;
                parameters[1].Value = param.item_no;
                parameters[2].Value = param.branch_no;
                parameters[3].Value = param.oper_id;
                parameters[4].Value = param.jh;
                parameters[5].Value = param.vip_no;
                parameters[6].Value = param.used;
                parameters[7].Value = param.sheet_amt;
                parameters[8].Value = param.sheet_no;
                Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销前的验证及锁定 exec pr_vippos_lquse '" + param.stamp_no + "','" + param.item_no + "','" + param.branch_no + "','" + param.oper_id + "','" + param.jh + "','" + param.vip_no + "'," + param.used + "," + param.sheet_amt + ",'" + param.sheet_no + "'");
                string err = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_lquse", parameters, "table1", out err);
                string code = string.Empty;
                string strErr = string.Empty;
                if (string.IsNullOrWhiteSpace(err))
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The first table must hold at least one row with columns code and err;
                        // reading Rows[0] or a missing column throws otherwise.
                        code = dt.Rows[0]["code"].ToStringEx();
                        strErr = dt.Rows[0]["err"].ToStringEx();

                        // code is compared as text, so only these exact strings fail. Any other
                        // value continues to the success path below.
                        switch (code)
                        {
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
                                result.errMsg = strErr;
                                errorEr = ErrorCode.LQUSE_FAIL;//核销验证失败
                                result.sErrCode = ((int)errorEr).ToStringEx();
                                return result;
                        }
                        // On the success path the same row must also provide lq_attr, lq_value,
                        // lqat_no, limit_type, alone_flag and low_amt.
                        result.bResult = true;
                        GiftUseVerify giftVerify = new GiftUseVerify();
                        giftVerify.lq_attr = dt.Rows[0]["lq_attr"].ToStringEx();
                        giftVerify.lq_value = dt.Rows[0]["lq_value"].ToDecimalEx();
                        giftVerify.lqat_no = dt.Rows[0]["lqat_no"].ToStringEx();
                        giftVerify.limit_type = dt.Rows[0]["limit_type"].ToStringEx();
                        giftVerify.alone_flag = dt.Rows[0]["alone_flag"].ToStringEx();
                        giftVerify.low_amt = dt.Rows[0]["low_amt"].ToDecimalEx();
                        result.oResult = JsonHelp.ToString(giftVerify);
                    }
                    // Also reached when the DataSet has no tables: the call then counts as success
                    // with SUCCESS and no oResult.
                    errorEr = ErrorCode.SUCCESS;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                    result.bResult = true;
                    result.errMsg = "礼券核销前的验证及锁定完成";
                }
                else
                {
                    errorEr = ErrorCode.LQUSE_FAIL;
                    result.sErrCode = ((int)errorEr).ToStringEx();
                    result.bResult = false;
                    result.errMsg = err;
                }

                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }



        /// <summary>
        /// 查询礼券
        /// </summary>
        public override Result SelectLq(MILELOR.Mobile.Model.SelectGiftParam param)
        {
            // Finds coupons with lq_status 4 or 5 and attaches to each the item, class or brand
            // list that its restriction type points to. With type "1" the search is by member
            // through vip_lqinfo. Any other type searches for stamp_no first as lq_no and then, if
            // nothing matches, as barcode.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                StringBuilder sb = new StringBuilder();
                if (param.type == "1")//vip
                {
                    sb.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag ");
                    sb.Append(@",b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo ");
                    sb.Append(@",b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo  ");
                    sb.Append(@",c.is_rand,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                    sb.Append(@" from vip_lqinfo a,lq_info b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    sb.AppendFormat("  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlSafe(param.vip_no));
                    // date_type "1" keeps only coupons whose start_date is before, and end_date
                    // after, the database server's current time, both bounds exclusive. Any other
                    // date_type ignores the dates.
                    if (param.date_type == "1")
                    {
                        sb.AppendFormat(" and b.start_date<GETDATE() and b.end_date>GETDATE() ");
                    }
                }
                else//非vip
                {
                    sb.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                    sb.Append(@" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                    sb.Append(@" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand ");
                    sb.Append(@" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty ,d.lq_name,d.elec_flag,d.special_flag ");
                    sb.Append(@" from lq_info b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    sb.AppendFormat("  where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                    if (param.date_type == "1")
                    {
                        sb.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                    }
                }
                Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + sb.ToString());
                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                // An empty result is a success carrying SELECTLQ_NODATA, not a failure. A member
                // search stops here, while a non-member search gets a second try by barcode.
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    if (param.type == "1")//vip
                    {
                        errorEr = ErrorCode.SELECTLQ_NODATA;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        result.bResult = true;
                        result.errMsg = "查询成功,没有可使用礼券";
                        return result;
                    }
                    // The barcode query has the same columns and the same status and date filters
                    // as the lq_no query; it differs only in the column compared with stamp_no.
                    sb = new StringBuilder();
                    sb.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                    sb.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                    sb.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                    sb.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                    sb.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    sb.AppendFormat(" where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                    if (param.date_type == "1")
                    {
                        sb.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                    }
                    dt = DbHelperSQL.QueryTable(sb.ToString());
                    if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                    {
                        errorEr = ErrorCode.SELECTLQ_NODATA;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        result.bResult = true;
                        result.errMsg = "查询成功,没有可使用礼券";
                        return result;
                    }
                }
                List<lq_infoResult> lstGiftPic = JsonHelp.DataTableChangeList<lq_infoResult>(dt);
                foreach (lq_infoResult resultPar in lstGiftPic)
                {
                    // Use and exclude rules for the same dimension share one lookup by the
                    // coupon's lqat_no: 1 and 4 fetch limit items, 2 and 5 classes, 3 and 6
                    // brands. Any other limit_type gets no list. Each lookup creates its own
                    // ZY.BizQianTaiGift instance.
                    switch (resultPar.limit_type)
                    {
                        case "1"://单品使用
                        case "4"://单品排除
                            resultPar.limitItemList = new ZY.BizQianTaiGift().SelectLimitItem(resultPar.lqat_no, null);
                            break;
                        case "2"://类别使用
                        case "5"://类别排除
                            resultPar.limitClsList = new ZY.BizQianTaiGift().SelectLimitCls(resultPar.lqat_no, null);
                            break;
                        case "3"://品牌使用
                        case "6"://品牌排除
                            resultPar.limitBrandList = new ZY.BizQianTaiGift().SelectLimitBrand(resultPar.lqat_no, null);
                            break;
                    }
                }
                errorEr = ErrorCode.SUCCESS;
                result.sErrCode = ((int)errorEr).ToStringEx();
                result.oResult = JsonHelp.ToString(lstGiftPic);
                result.bResult = true;
                result.errMsg = "查询成功";
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }


        /// <summary>
        /// 查询礼券V2（新品牌 新年份）存在的问题：多个规则只取了有商品的规则 进行筛选
        /// </summary>
        public override Result SelectLq_new(MILELOR.Mobile.Model.SelectGiftParam param)
        {
            // Runs the same search as SelectLq, with the extra column c.limit_type_no and seven
            // restriction kinds instead of three. Each coupon can carry two rules: limit_type
            // picks the first list to load, and limit_type_no picks a second one.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                StringBuilder sb = new StringBuilder();
                if (param.type == "1")//vip
                {
                    sb.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag ");
                    sb.Append(@",b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo ");
                    sb.Append(@",b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo  ");
                    // limit_type_no appears only in this method's select lists; the second switch
                    // below reads it from each lqInfo_NewResult.
                    sb.Append(@",c.is_rand,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                    sb.Append(@" from vip_lqinfo a,lq_info b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    sb.AppendFormat("  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlSafe(param.vip_no));
                    if (param.date_type == "1")
                    {
                        sb.AppendFormat(" and b.start_date<GETDATE() and b.end_date>GETDATE() ");
                    }
                }
                else//非vip
                {
                    sb.Append(@" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                    sb.Append(@" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                    sb.Append(@" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand ");
                    sb.Append(@" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty ,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                    sb.Append(@" from lq_info b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    sb.AppendFormat("  where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                    if (param.date_type == "1")
                    {
                        sb.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                    }
                }
                Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + sb.ToString());
                DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    if (param.type == "1")//vip
                    {
                        errorEr = ErrorCode.SELECTLQ_NODATA;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        result.bResult = true;
                        result.errMsg = "查询成功,没有可使用礼券";
                        return result;
                    }
                    sb = new StringBuilder();
                    sb.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                    sb.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                    sb.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                    sb.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                    sb.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    sb.AppendFormat(" where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                    if (param.date_type == "1")
                    {
                        sb.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                    }
                    dt = DbHelperSQL.QueryTable(sb.ToString());
                    if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                    {
                        errorEr = ErrorCode.SELECTLQ_NODATA;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                        result.bResult = true;
                        result.errMsg = "查询成功,没有可使用礼券";
                        return result;
                    }
                }
                List<lqInfo_NewResult> lstGiftPic = JsonHelp.DataTableChangeList<lqInfo_NewResult>(dt);
                foreach (lqInfo_NewResult resultPar in lstGiftPic)
                {
                    // Each limit_type value from 1 to 7 maps to its own list, all keyed by
                    // lqat_no: item, class, brand, Sup, brand name, season and year.
                    switch (resultPar.limit_type)
                    {
                        case "1"://单品使用
                            resultPar.limitItemList = new ZY.BizQianTaiGift().SelectLimitItemNew(resultPar.lqat_no, null);
                            break;
                        case "2"://类别使用
                            resultPar.limitClsList = new ZY.BizQianTaiGift().SelectLimitClsNew(resultPar.lqat_no, null);
                            break;
                        case "3"://品牌使用
                            resultPar.limitBrandList = new ZY.BizQianTaiGift().SelectLimitBrandNew(resultPar.lqat_no, null);
                            break;
                        case "4":
                            resultPar.limitSupList = new ZY.BizQianTaiGift().SelectLimitSupNew(resultPar.lqat_no, null);
                            break;
                        case "5":
                            resultPar.limitBrandnameList = new ZY.BizQianTaiGift().SelectLimitBrandNameNew(resultPar.lqat_no, null);
                            break;
                        case "6":
                            resultPar.limitSeasonList = new ZY.BizQianTaiGift().SelectLimitSeasonNew(resultPar.lqat_no, null);
                            break;
                        case "7":
                            resultPar.limitYearList = new ZY.BizQianTaiGift().SelectLimitYearNew(resultPar.lqat_no, null);
                            break;

                    }
                    // The second rule fills a list only if the first pass left it null or empty.
                    // When limit_type and limit_type_no name the same kind, e.g. both "2", the
                    // class list is fetched once unless the first fetch came back empty.
                    switch (resultPar.limit_type_no)
                    {
                        case "1"://单品排除
                            if (resultPar.limitItemList == null || resultPar.limitItemList.Count <= 0)
                            {
                                resultPar.limitItemList = new ZY.BizQianTaiGift().SelectLimitItemNew(resultPar.lqat_no, null);
                            }
                            break;
                        case "2"://类别排除
                            if (resultPar.limitClsList == null || resultPar.limitClsList.Count <= 0)
                            {
                                resultPar.limitClsList = new ZY.BizQianTaiGift().SelectLimitClsNew(resultPar.lqat_no, null);
                            }
                            break;
                        case "3"://品牌排除
                            if (resultPar.limitBrandList == null || resultPar.limitBrandList.Count <= 0)
                            {
                                resultPar.limitBrandList = new ZY.BizQianTaiGift().SelectLimitBrandNew(resultPar.lqat_no, null);
                            }
                            break;
                        case "4":
                            if (resultPar.limitSupList == null || resultPar.limitSupList.Count <= 0)
                            {
                                resultPar.limitSupList = new ZY.BizQianTaiGift().SelectLimitSupNew(resultPar.lqat_no, null);
                            }
                            break;
                        case "5":
                            if (resultPar.limitBrandnameList == null || resultPar.limitBrandnameList.Count <= 0)
                            {
                                resultPar.limitBrandnameList = new ZY.BizQianTaiGift().SelectLimitBrandNameNew(resultPar.lqat_no, null);
                            }
                            break;
                        case "6":
                            if (resultPar.limitSeasonList == null || resultPar.limitSeasonList.Count <= 0)
                            {
                                resultPar.limitSeasonList = new ZY.BizQianTaiGift().SelectLimitSeasonNew(resultPar.lqat_no, null);
                            }
                            break;
                        case "7":
                            if (resultPar.limitYearList == null || resultPar.limitYearList.Count <= 0)
                            {
                                resultPar.limitYearList = new ZY.BizQianTaiGift().SelectLimitYearNew(resultPar.lqat_no, null);
                            }
                            break;
                    }
                }
                errorEr = ErrorCode.SUCCESS;
                result.sErrCode = ((int)errorEr).ToStringEx();
                result.oResult = JsonHelp.ToString(lstGiftPic);
                result.bResult = true;
                result.errMsg = "查询成功";
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }

        /// <summary>
        /// 获取礼券详细信息
        /// </summary>
        public override Result SelectLqatInfo(MILELOR.Mobile.Model.SelectGiftTypeParam param)
        {
            // Returns only the restriction list for one coupon type, chosen by limit_type as in
            // SelectLq: 1 and 4 give items, 2 and 5 classes, 3 and 6 brands.
            Result result = new Result();
            if (param != null && param.softid == -4)
            {
                List<lq_limititem> lstLimitI;
                List<lq_limitcls> lstLimitC;
                List<lq_limitbrand> lstLimitB;

                switch (param.limit_type)
                {
                    case "1"://单品使用
                    case "4"://单品排除
                        lstLimitI = new ZY.BizQianTaiGift().SelectLimitItem(param.lqat_no, null);
                        if (lstLimitI != null)
                        {
                            result.oResult = JsonHelp.ToString(lstLimitI);
                        }
                        break;
                    case "2"://类别使用
                    case "5"://类别排除
                        lstLimitC = new ZY.BizQianTaiGift().SelectLimitCls(param.lqat_no, null);
                        if (lstLimitC != null)
                        {
                            result.oResult = JsonHelp.ToString(lstLimitC);
                        }
                        break;
                    case "3"://品牌使用
                    case "6"://品牌排除
                        lstLimitB = new ZY.BizQianTaiGift().SelectLimitBrand(param.lqat_no, null);
                        if (lstLimitB != null)
                        {
                            result.oResult = JsonHelp.ToString(lstLimitB);
                        }
                        break;
                    default:
                        break;
                }
                // Success is reported even when limit_type is unrecognised or the lookup returned
                // null; oResult is then left unset.
                errorEr = ErrorCode.SUCCESS;
                result.sErrCode = ((int)errorEr).ToStringEx();
                result.bResult = true;
                result.errMsg = "查询成功";
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }
        #endregion


        #region  获取积分
        //获取积分
        public override Result GetVipJf(GetVipJfParam param)
        {
            // Reads the points a sale earns from pr_get_vip_integral_local_output, after checking
            // that this procedure exists and translating the member type.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取积分失败";
            if (param != null && param.softid == -4)
            {
                // sysobjects holds one row per database object, so a count of zero means the
                // procedure is absent. The call is then refused with JF_GETPSD_NOTFIND_PZ before
                // the procedure is run.
                bool bp = DbHelperSQL.GetCount("sysobjects", " name = 'pr_get_vip_integral_local_output'") > 0;
                if (!bp)
                {
                    result.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                    result.sErrCode = ((int)ErrorCode.JF_GETPSD_NOTFIND_PZ).ToStringEx();
                    return result;
                }
                // The incoming vip_type is matched against wmb_type in pos_t_vip_type, and the
                // matching local type_id is what is sent as @card_type.
                string vip_type = DbHelperSQL.GetSingle(" select [type_id] from pos_t_vip_type where wmb_type in('" + SqlSafe(param.vip_type) + "')").ToStringEx(); ;
                SqlParameter[] parameters ={
                                                 new SqlParameter("@flow_no", SqlDbType.VarChar,16), 
                                                 new SqlParameter("@sell_way", SqlDbType.VarChar,1),
                                                 new SqlParameter("@is_integral", SqlDbType.VarChar,1),
                                                 new SqlParameter("@card_type", SqlDbType.VarChar,10),
                                                 new SqlParameter("@vip_flag", SqlDbType.VarChar,3),
                                                 new SqlParameter("@total_integral_return", SqlDbType.Decimal,14)
                                             };
                parameters[0].Value = param.sheet_no;
                parameters[1].Value = param.sell_way;
                parameters[2].Value = param.is_integral;
                parameters[3].Value = vip_type;
                // vip_flag "1" becomes the text 0|1, and any other value, including null, becomes
                // 0|0.
                parameters[4].Value = param.vip_flag == "1" ? "0|1" : "0|0";
                // Only @total_integral_return is an output parameter. Its name is passed again to
                // the helper below as the value to read back.
                parameters[5].Direction = ParameterDirection.Output;

                Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "获取积分结果：exec pr_get_vip_integral_local_output " + param.sheet_no + "','" + param.sell_way + "','" + param.is_integral + "','" + vip_type + "','" + param.vip_flag + "',@total_integral_return output");
                string err = "";
                // The string this helper fills through its out argument is what the method returns
                // as oResult, with bResult true and errMsg set to completion.
                int flag = DbHelperSQL.RunProcedureValue("pr_get_vip_integral_local_output", parameters, "@total_integral_return", out err);//接受输出参数
                result.oResult = err;
                result.bResult = true;
                result.errMsg = "获取完成";
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }
        #endregion
    }
}
