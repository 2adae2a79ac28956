/*
 * Serves point-of-sale member requests: listing items that can be redeemed for points, submitting
 * a points exchange, paging a member's sale lines, computing a points-to-cash offset, verifying
 * and redeeming gift vouchers, looking up vouchers together with their scope lists, and fetching
 * the points earned on a sale. Each public method first rejects a null parameter or a softid other
 * than one enum value. It then calls a stored procedure or a composed SELECT through DbHelperSQL
 * and packs the outcome into a Model.Result: bResult, errMsg, oResult and, in some methods,
 * sErrCode. String values from param that are placed inside composed SQL go through SqlSafe first.
 * Voucher lookups call ZY.BizQianTaiGift for scope lists, and a points exchange for company "jrf"
 * on a card not found locally is encrypted and forwarded to a member-center service.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Web;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Overrides the members of BLL.IQianTaiGiftBLL. Most overrides put a JsonHelp-serialized
    /// object or list in oResult, but SaveScoreExchange puts a bare flow number there and GetVipJf
    /// puts a raw string, so callers must parse oResult according to the method they called.
    /// </summary>
    public class BizQianTaiGift : BLL.IQianTaiGiftBLL
    {
        /// <summary>
        /// Holds the ErrorCode just before it is cast to int and written to sErrCode. It is an
        /// instance field, so after a call it keeps the last code assigned on that instance.
        /// </summary>
        ErrorCode errorEr;
        #region 积分换领
        /// <summary>
        /// 获取可兑换的换领物品列表
        /// </summary>
        /// <returns></returns>
        public override Result GetExchangeLst(pos_giftParam param)
        {
            // The Result starts out failed, so any early return reports failure.
            Model.Result r = new Model.Result();
            List<pos_giftResult> rtnEntity = new List<pos_giftResult>();
            r.bResult = false;
            // Only the one soft ID enum value is accepted. A null param or any other softid
            // returns at once with this message, and the database is never touched.
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                new SqlParameter("@item_no",SqlDbType.VarChar,20)
            };
            // branch_no and item_no go to the procedure unchanged, null included.
            paras[0].Value = param.branch_no;
            paras[1].Value = param.item_no;
            string sErr = string.Empty;
            // RunProcedure reports failure through sErr instead of throwing. An empty or
            // whitespace sErr is treated as success.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntergralItem", paras, "table1", out sErr);
            if (string.IsNullOrWhiteSpace(sErr))
            {
                // If no table comes back, the call still succeeds and the empty rtnEntity list is
                // serialized.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each row of the first table becomes one pos_giftResult, so duplicate
                        // rows produce duplicate entries.
                        rtnEntity.Add(DataRowToModel(dr));
                    }
                }
                r.oResult = JsonHelp.ToString(rtnEntity);
                r.bResult = true;
                r.errMsg = "获取完成";
            }
            else {
                r.bResult = false;
                r.errMsg = sErr;
            }
            return r;
        }

        /// <summary>
        /// Reads each column by name, so a result set that lacks one of these columns throws from
        /// the DataRow indexer. A null row yields a model with default values only; softid is not
        /// set either.
        /// </summary>
        private pos_giftResult DataRowToModel(DataRow row)
        {
            pos_giftResult model = new pos_giftResult();
            if (row != null)
            {
                // softid is stamped with the accepted enum value, whatever the row contains.
                model.softid = (int)EnumMobileSoftID.金软通云手机小票单;
                model.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                model.give_num = UtilityHandler.ToDecimalEx(row["give_num"]);
                model.min_point = UtilityHandler.ToDecimalEx(row["min_point"]);
                model.more_money = UtilityHandler.ToDecimalEx(row["more_money"]);
                model.memo = UtilityHandler.ToStringEx(row["memo"]);
                model.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                model.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                model.item_barcode = UtilityHandler.ToStringEx(row["item_barcode"]);
                model.item_unit_no = UtilityHandler.ToStringEx(row["item_unit_no"]);
                model.item_clsno = UtilityHandler.ToStringEx(row["item_clsno"]);
                model.item_brand = UtilityHandler.ToStringEx(row["item_brand"]);
            }
            return model;
        }

        /// <summary>
        /// 转义拼接到SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in composed
            // SQL; for example O'Neil becomes O''Neil. A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// //积分换领提交
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SaveScoreExchange(posGiftParam param, string key)
        {
            // Unlike GetExchangeLst, bResult is not preset here, so an early return leaves it at
            // the Result default.
            Model.Result r = new Model.Result();

            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            // Any company other than "jrf", null included, goes straight to the local procedure
            // with @flow_from. For "jrf" the card is first checked against the local member table.
            if (param.company != "jrf")
            {
                SqlParameter[] paras = new SqlParameter[]{
                    new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                    new SqlParameter("@sUser",SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,50),
                    new SqlParameter("@vipIntegral",SqlDbType.Decimal,14),
                    new SqlParameter("@consAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@sMemo",SqlDbType.VarChar,200),
                    new SqlParameter("@flow_from",SqlDbType.VarChar,1)

                };
                paras[0].Value = param.branch_no;
                paras[1].Value = param.oper_id;
                paras[2].Value = param.sheet_no;
                paras[3].Value = param.vip_no;
                paras[4].Value = param.vip_integral;
                paras[5].Value = param.cons_amt;
                paras[6].Value = param.m_memo;
                // A blank flow_from is sent as "0".
                paras[7].Value = string.IsNullOrWhiteSpace(param.flow_from) ? "0" : param.flow_from;
                string sErr = string.Empty;
                // On success, the first cell of the first returned table becomes the new flow
                // number. It is returned in oResult as a plain string, not JSON.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", paras, "table1", out sErr);
                string newFlowNO = string.Empty;
                if (string.IsNullOrWhiteSpace(sErr))
                {
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // Rows[0] requires at least one row whenever a table is returned.
                        newFlowNO = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                    }
                    // If no table came back, oResult is the empty newFlowNO and the call still
                    // counts as success.
                    r.oResult = newFlowNO;
                    r.bResult = true;
                    r.errMsg = "积分兑换完成";
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = sErr;

                }
            }
            else
            {
                // GetCount counts pos_t_vip_info rows whose card_id equals vip_no. A count above
                // zero means the card is local, so the same procedure runs here.
                if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlSafe(param.vip_no) + "'") > 0)
                {
                    // This is the same call as the non-"jrf" branch, except that the @flow_from
                    // parameter is not sent.
                    SqlParameter[] paras = new SqlParameter[]{
                    new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                    new SqlParameter("@sUser",SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                    new SqlParameter("@vip_no",SqlDbType.VarChar,50),
                    new SqlParameter("@vipIntegral",SqlDbType.Decimal,14),
                    new SqlParameter("@consAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@sMemo",SqlDbType.VarChar,200)
                };
                    paras[0].Value = param.branch_no;
                    paras[1].Value = param.oper_id;
                    paras[2].Value = param.sheet_no;
                    paras[3].Value = param.vip_no;
                    paras[4].Value = param.vip_integral;
                    paras[5].Value = param.cons_amt;
                    paras[6].Value = param.m_memo;
                    string sErr = string.Empty;
                    DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", paras, "table1", out sErr);
                    string newFlowNO = string.Empty;
                    if (string.IsNullOrWhiteSpace(sErr))
                    {
                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            newFlowNO = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                        }
                        r.oResult = newFlowNO;
                        r.bResult = true;
                        r.errMsg = "积分兑换完成";
                    }
                    else
                    {
                        r.bResult = false;
                        r.errMsg = sErr;

                    }
                }
                else
                {
                    //需要转发到会员中心执行接口
                    string sVipAddr = string.Empty;
                    // When Utils.isHT() returns "1", the service address is looked up by the card
                    // number. Otherwise it is looked up with the fixed key "vip_srv3_addr".
                    if (Utils.isHT() == "1")
                    {
                        sVipAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                    {
                        sVipAddr = new MILELOR.Mobile.BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
                    }

                    // If no address is found, nothing is forwarded and the method falls through to
                    // return r as it stands.
                    if (!string.IsNullOrWhiteSpace(sVipAddr))
                    {
                        posGiftParam sendEntity = new posGiftParam();
                        // sendEntity now refers to the same object as param, and the freshly
                        // created instance is discarded. Clearing company below therefore also
                        // changes the caller's param.
                        sendEntity = param;
                        // The forwarded payload always carries an empty company.
                        sendEntity.company = ""; //请求会员中心的设置为空
                        //加密

                        string sPost = MILELOR.Utility.IOEDString.Request(JsonHelp.ToString(sendEntity), key.Substring(0, 8));
                        // The JSON is encrypted with the first eight characters of key, so key
                        // must be at least eight characters long or Substring throws. The MD5 is
                        // taken over the encrypted text and sent alongside it.
                        string md5 = HashEncode.GetMD5(sPost);
                        // The remote Result for the "scoreexchange" action on CashierService.ashx
                        // is returned as is, after the request and reply are logged.
                        r = BLUitils.UpDataYD(sVipAddr + "/CashierService.ashx", sPost, md5, key, "scoreexchange");

                        Log.WriteDebug(typeof(BizHuiYuan), "会员积分兑换,积分加减 addr:" + sVipAddr + ",sp:" + JsonHelp.ToString(sendEntity) + " ,strRet:" + JsonHelp.ToString(r));
                        return r;
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// 根据会员卡号号获取对应的销售流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipSaleFlow(vipSaleFlowParam param)
        {
            // The paged query below only reads data. Its result is reported as success even when
            // no rows match.
            Model.Result r = new Model.Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select * from ( ");
            // ROW_NUMBER is ordered by oper_date, then by flow number and line columns, so rows that
            // share an oper_date keep a stable order across pages.
            strSql.Append(" Select	ROW_NUMBER() Over(order by a.oper_date, a.flow_no, a.item_no, a.sell_way, a.sale_price, a.sale_qnty, a.sale_money) as rowNum, a.flow_no,a.branch_no,a.source_price,a.sale_price,a.sale_zr As sale_zr,a.sale_qnty As sale_qnty,");
            strSql.Append("a.sale_money As sale_money,a.cost_price,a.sell_way,a.oper_id, a.sale_man,a.counter_no,a.oper_date,a.other1 As sale_other1,");
            strSql.Append("a.jh,a.work_group,a.card_id As vip_no,c.item_subno,c.item_name, c.item_subname,c.item_barcode,");
            strSql.Append("c.item_valid_day,c.item_clsno,c.item_brand,c.item_brandname, c.item_unit_no,c.item_size");
            strSql.Append(" From view_sale_vip_detail a Left	Join view_item_info c On a.item_no = c.item_no");
            // Only this card's lines are selected. vip_no is quoted through SqlSafe.
            strSql.AppendFormat(" Where a.card_id = '{0}'", SqlSafe(param.vip_no));
            // The page size is fixed at 20. Page 1 covers rows 1 to 20 and page 3 covers rows 41
            // to 60. A pageIndex of 0 gives -19 to 0, which matches nothing because ROW_NUMBER
            // starts at 1.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // The rows are converted into vipSaleFlowResult objects; no sErr check or empty check
            // is made before this.
            List<vipSaleFlowResult> lst = JsonHelp.DataTableChangeList<vipSaleFlowResult>(dt);
            r.oResult = JsonHelp.ToString(lst);
            r.bResult = true;
            r.errMsg = "查询成功";
            return r;
        }
        #endregion
        /// <summary>
        /// 会员积分抵现查询计算
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipIntegralUse(posGiftParam param)
        {
            // The procedure returns either a negative status code or the usable integral together
            // with the cash amount it covers.
            Result r = new Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                new SqlParameter("@card_type",SqlDbType.VarChar,2),
                new SqlParameter("@integral",SqlDbType.Decimal,14),
                new SqlParameter("@sale_amt",SqlDbType.Decimal,14),
                new SqlParameter("@needpay_amt",SqlDbType.Decimal,14)
            };
            paras[0].Value = param.branch_no;
            paras[1].Value = param.card_type;
            paras[2].Value = param.vip_integral;
            paras[3].Value = param.sale_amt;
            paras[4].Value = param.needpay_amt;
            // The log line rebuilds the procedure call text from the same values that are passed
            // as parameters.
            Log.WriteDebug(typeof(BizQianTaiGift), "会员积分抵现查询 exec pr_vip_get_integralpay  '" + param.branch_no + "','" + param.card_type + "'," + param.vip_integral + "," + param.sale_amt + "," + param.needpay_amt);

            string sErr = string.Empty;
            // sErr alone decides whether the procedure call failed. The status codes are examined
            // separately below.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vip_get_integralpay", paras, "table1", out sErr);
            string bResult = string.Empty;
            decimal ret_payamt = 0;
            if (string.IsNullOrWhiteSpace(sErr))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // The first cell is read twice: as a string, kept for ret_integral, and as an
                    // int, used as the status code. The second cell is the pay amount.
                    bResult = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                    ret_payamt = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                    int iResultCode = UtilityHandler.ToIntEx(dt.Rows[0][0]);
                    // Codes -4 to -1 become failures with a matching sErrCode. Any other value,
                    // including 0 and positive numbers, is taken as the usable integral; for
                    // example, a row (100, 5.00) returns ret_integral 100 and ret_payamt 5.00.
                    switch (iResultCode)
                    {
                        case -4:
                            r.bResult = false;
                            r.errMsg = "未满足最少使用积分！";
                            errorEr = ErrorCode.未满足最少使用积分;
                            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            return r;
                        case -3:
                            r.bResult = false;
                            r.errMsg = "积分抵现方案最小积分单位为0，请检查设置！";
                            errorEr = ErrorCode.积分抵现方案最小积分单位为0;
                            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            return r;
                        case -2:
                            r.bResult = false;
                            r.errMsg = "积分不够，无法抵现！";
                            errorEr = ErrorCode.积分不够无法抵现;
                            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            return r;
                        case -1:
                            r.bResult = false;
                            r.errMsg = "无可用积分抵现方案，请到后台【金卡】-【积分抵现规则设置】设置方案！";
                            errorEr = ErrorCode.无可用积分抵现方案;
                            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            return r;
                        default:
                            break;
                    }
                }
                // If no table came back, bResult is still the empty string and ret_payamt stays 0,
                // yet the call is reported as success.
                VipIntegralUse result = new VipIntegralUse();
                result.ret_integral = UtilityHandler.ToDecimalEx(bResult);
                result.ret_payamt = ret_payamt;
                r.oResult = JsonHelp.ToString(result);
                r.bResult = true;
                r.errMsg = "会员积分抵现查询计算完成";
            }
            else
            {
                r.bResult = false;
                r.errMsg = sErr;
            }
            return r;
        }

        #region 礼券
        /// <summary>
        /// 礼券核销分开单独执行，这样不允许撤销
        /// </summary>
        /// <param name="param">lq_no 礼券号，lq_date 使用日期, sheet_no核销单号</param>
        /// <returns></returns>
        public override Result LqSale(GiftVerificationParam param)
        {
            // This method only marks the voucher as redeemed. Nothing in this class checks that
            // LqUseVerify was called first for the same voucher and sheet.
            Result r = new Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@lq_no",SqlDbType.VarChar,30),
                new SqlParameter("@flow_no",SqlDbType.VarChar,20),
                new SqlParameter("@sale_date",SqlDbType.DateTime)
            };
            // stamp_no is sent as @lq_no and sheet_no is sent as @flow_no.
            paras[0].Value = param.stamp_no;
            paras[1].Value = param.sheet_no;
            // A blank date_time is replaced by the current local time in yyyy-MM-dd HH:mm:ss
            // format. Any other string is passed as is to the DateTime parameter, so it must
            // convert to a date.
            paras[2].Value = string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time;
            Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销 exec pr_vippos_lqsale '" + param.stamp_no + "','" + param.sheet_no + "','" + (string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time) + "'");

            string errMsg = string.Empty;
            // This RunProcedure overload returns no data set, so the only thing that decides
            // success is whether errMsg comes back blank.
            DbHelperSQL.RunProcedure("pr_vippos_lqsale", paras, out errMsg);
            if (string.IsNullOrWhiteSpace(errMsg))
            {
                errorEr = ErrorCode.正常返回码;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                r.bResult = true;
                r.errMsg = "礼券核销完成";

            }
            else
            {
                errorEr = ErrorCode.礼券核销失败;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                r.bResult = false;
                r.errMsg = errMsg;
            }
            return r;

        }
        /// <summary>
        /// 礼券核销前验证，并锁定礼券
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result LqUseVerify(GiftUseVerifyParam param)
        {
            // The procedure returns one row with code and err columns, and on success the
            // voucher's attributes.
            Result r = new Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@lq_no",SqlDbType.VarChar,30),
                new SqlParameter("@item_no",SqlDbType.VarChar,13),
                new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                new SqlParameter("@oper_id",SqlDbType.VarChar,6),
                new SqlParameter("@jh",SqlDbType.VarChar,6),
                new SqlParameter("@vip_no",SqlDbType.VarChar,20),
                new SqlParameter("@used",SqlDbType.Decimal,10),
                new SqlParameter("@sheet_amt",SqlDbType.Decimal,18),
                new SqlParameter("@flow_no",SqlDbType.VarChar,20)
            };//CREATE PROCEDURE pr_vippos_lquse
            // Nine parameters are filled in declaration order. sheet_no is sent as @flow_no, just
            // as in LqSale.
            paras[0].Value = param.stamp_no;
            paras[1].Value = param.item_no;
            paras[2].Value = param.branch_no;
            paras[3].Value = param.oper_id;
            paras[4].Value = param.jh;
            paras[5].Value = param.vip_no;
            paras[6].Value = param.used;
            paras[7].Value = param.sheet_amt;
            paras[8].Value = param.sheet_no;

            Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销前的验证及锁定 exec pr_vippos_lquse '" + param.stamp_no + "','" + param.item_no + "','" + param.branch_no + "','" + param.oper_id + "','" + param.jh + "','" + param.vip_no + "'," + param.used + "," + param.sheet_amt + ",'" + param.sheet_no + "'");
            string sErr = string.Empty;
            // A non-blank sErr skips the code check below and fails with the pre-redemption error
            // code.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_lquse", paras, "table1", out sErr);
            string code = string.Empty, err = string.Empty;
            GiftUseVerify giftModel;
            if (string.IsNullOrWhiteSpace(sErr))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // code is compared as a string, so its text must match the case labels
                    // exactly.
                    code = UtilityHandler.ToStringEx(dt.Rows[0]["code"]);
                    err = UtilityHandler.ToStringEx(dt.Rows[0]["err"]);
                    switch (code)
                    {
                        // The listed codes all fall through to one failure block, which returns
                        // the procedure's err text as errMsg. A code not in the list, including
                        // one that is missing or another negative value, continues as success.
                        case "-1":
                            //验证出错
                        case "-2":
                            //验证出错
                        case "-3":
                            //验证出错
                        case "-5":
                            //验证出错
                        case "-6":
                            //验证出错
                        case "-7":
                            //验证出错
                        case "-8":
                            //验证出错
                        case "-9":
                            //遇到错误
                        case "-10":
                            //遇到错误
                        case "-11":
                            //遇到错误
                            r.bResult = false;
                            r.errMsg = err;
                            errorEr = ErrorCode.礼券核销前声明问题;
                            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            return r;
                        default:
                            break;
                    }

                    // The voucher attributes are read from the same first row that carried the
                    // code.
                    r.bResult = true;
                    giftModel = new GiftUseVerify();
                    giftModel.lq_attr = UtilityHandler.ToStringEx(dt.Rows[0]["lq_attr"]);
                    giftModel.lq_value = UtilityHandler.ToDecimalEx(dt.Rows[0]["lq_value"]);
                    giftModel.lqat_no = UtilityHandler.ToStringEx(dt.Rows[0]["lqat_no"]);
                    giftModel.limit_type = UtilityHandler.ToStringEx(dt.Rows[0]["limit_type"]);
                    giftModel.alone_flag = UtilityHandler.ToStringEx(dt.Rows[0]["alone_flag"]);
                    giftModel.low_amt = UtilityHandler.ToDecimalEx(dt.Rows[0]["low_amt"]);
                    r.oResult = JsonHelp.ToString(giftModel);
                }
                // When no table is returned, the call is still reported as success but oResult is
                // left unset.
                errorEr = ErrorCode.正常返回码;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                r.bResult = true;
                r.errMsg = "礼券核销前的验证及锁定完成";
            }
            else
            {
                errorEr = ErrorCode.礼券核销前声明问题;
                r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                r.bResult = false;
                r.errMsg = sErr;
            }
            return r;
        }

        /// <summary>
        /// 查询礼券信息
        /// </summary>
        /// <param name="param">type=1，stamp_no为礼券号，type为2,则stamp_no为条码,data_time为日期格式(为date_type=2时必填)</param>
        /// <returns></returns>
        public override Result SelectLq(SelectGiftParam param)
        {
            // The query picks one of two lookup keys based on type. Failing that, a barcode lookup
            // is tried before the method reports that no voucher is usable.
            Result r = new Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            // With type "1", every voucher linked to vip_no through vip_lqinfo is listed. Any
            // other type treats stamp_no as a voucher number. Both paths keep only lq_status '4'
            // or '5'.
            if (param.type == "1")
            {
                strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag ");
                strSql.Append(",b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo ");
                strSql.Append(",b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                strSql.Append(",c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                strSql.Append(" from vip_lqinfo a,lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat("  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlSafe(param.vip_no));
                // With date_type "1", only vouchers whose start and end dates strictly bracket the
                // database server's current time are kept. Any other date_type applies no date
                // filter.
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(" and b.start_date<GETDATE() and b.end_date>GETDATE() ");
                }
            }
            else
            {
                strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat(" where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                }
            }

            Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty result ends a type "1" lookup as a successful query with no vouchers. For
            // other types, stamp_no is tried again as a barcode.
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                //返回查询为空时，其它条件还需要去查看
                if (param.type == "1")
                {
                    errorEr = ErrorCode.查询成功但数据为空;
                    r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    r.bResult = true;
                    r.errMsg = "查询成功,没有可使用礼券";
                    return r;
                }
                strSql = new StringBuilder();
                strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                // This query is the same as the voucher-number query above except that it matches
                // b.barcode.
                strSql.AppendFormat("  where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                }
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    errorEr = ErrorCode.查询成功但数据为空;
                    r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    r.bResult = true;
                    r.errMsg = "查询成功,没有可使用礼券";
                    return r;
                }
            }
            // Each row becomes an lq_infoResult, and every result is then given its scope list
            // below.
            List<lq_infoResult> lst = JsonHelp.DataTableChangeList<lq_infoResult>(dt);
            foreach (lq_infoResult item in lst)
            {
                // Limit types 1 and 4 load items, 2 and 5 load classes, and 3 and 6 load brands,
                // each by lqat_no. Every voucher triggers its own extra query. Any other type gets
                // no list.
                switch (item.limit_type)
                {
                    case "1":
                    case "4":
                        item.limitItemList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitItem(item.lqat_no, null);
                        break;
                    case "2":
                    case "5":
                        item.limitClsList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitCls(item.lqat_no, null);
                        break;
                    case "3":
                    case "6":
                        item.limitBrandList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitBrand(item.lqat_no, null);
                        break;
                    default:
                        break;
                }
            }
            // Success here always means at least one voucher was found.
            errorEr = ErrorCode.正常返回码;
            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            r.oResult = JsonHelp.ToString(lst);
            r.bResult = true;
            r.errMsg = "查询成功";
            return r;
        }
        /// <summary>
        /// 查询礼券适用范围
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLqatInfo(SelectGiftTypeParam param)
        {
            // A limit_type outside 1 to 6, or a lookup that returns null, leaves oResult unset,
            // but the call is still reported as success.
            Result r = new Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            // The types are paired the same way as in SelectLq: 1 and 4 for items, 2 and 5 for
            // classes, 3 and 6 for brands.
            switch (param.limit_type)
            {
                case "1":
                case "4":
                    List<lq_limititem> lstItem = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitItem(param.lqat_no, null);
                    if (lstItem != null)
                    {
                        r.oResult = JsonHelp.ToString(lstItem);
                    }
                    break;
                case "2":
                case "5":
                    List<lq_limitcls> lstCls = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitCls(param.lqat_no, null);
                    if (lstCls != null)
                    {
                        r.oResult = JsonHelp.ToString(lstCls);
                    }
                    break;
                case "3":
                case "6":
                    List<lq_limitbrand> lstBrand = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitBrand(param.lqat_no, null);
                    if (lstBrand != null)
                    {
                        r.oResult = JsonHelp.ToString(lstBrand);
                    }
                    break;
                default:
                    break;
            }


            // The success code is set whether or not a list was found.
            errorEr = ErrorCode.正常返回码;
            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            r.bResult = true;
            r.errMsg = "查询成功";
            return r;
        }
        /// <summary>
        /// 查询礼券,新规则实现,增加一个查询品牌、品类的
        /// </summary>
        /// <param name="param">type=1，stamp_no为礼券号，type为2,则stamp_no为条码,data_time为日期格式(为date_type=2时必填)</param>
        /// <returns></returns>
        public override Result SelectLq_new(SelectGiftParam param)
        {
            // This works like SelectLq, but it also selects c.limit_type_no and maps seven
            // separate scope kinds instead of three paired ones.
            Result r = new Result();
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            StringBuilder strSql = new StringBuilder();
            if (param.type == "1")
            {
                strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag ");
                strSql.Append(",b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo ");
                strSql.Append(",b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                strSql.Append(",c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                strSql.Append(" from vip_lqinfo a,lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                // vip_no is quoted through SqlSafe, just as in SelectLq.
                strSql.AppendFormat("  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlSafe(param.vip_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(" and b.start_date<GETDATE() and b.end_date>GETDATE() ");
                }
            }
            else
            {
                strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat(" where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                }
            }

            Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // The empty-result handling and the barcode fallback follow the same order as in
            // SelectLq.
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                //返回查询为空时，其它条件还需要去查看
                if (param.type == "1")
                {
                    errorEr = ErrorCode.查询成功但数据为空;
                    r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    r.bResult = true;
                    r.errMsg = "查询成功,没有可使用礼券";
                    return r;
                }
                strSql = new StringBuilder();
                strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand  ");
                strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                strSql.AppendFormat("  where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlSafe(param.stamp_no));
                if (param.date_type == "1")
                {
                    strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() ");
                }
                dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    errorEr = ErrorCode.查询成功但数据为空;
                    r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    r.bResult = true;
                    r.errMsg = "查询成功,没有可使用礼券";
                    return r;
                }
            }
            // Each row becomes an lqInfo_NewResult, and its lists are filled by the two switches
            // below.
            List<lqInfo_NewResult> lst = JsonHelp.DataTableChangeList<lqInfo_NewResult>(dt);
            foreach (lqInfo_NewResult item in lst)
            {
                // limit_type maps 1 to 7 onto item, class, brand, supplier, brand name, season and
                // year lists, using the ...New lookups.
                switch (item.limit_type)
                {
                    case "1":
                        item.limitItemList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitItemNew(item.lqat_no, null);
                        break;
                    case "2":
                        item.limitClsList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitClsNew(item.lqat_no, null);
                        break;
                    case "3":
                        item.limitBrandList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitBrandNew(item.lqat_no, null);
                        break;
                    case "4":
                        item.limitSupList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitSupNew(item.lqat_no, null);
                        break;
                    case "5":
                        item.limitBrandnameList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitBrandNameNew(item.lqat_no, null);
                        break;
                    case "6":
                        item.limitSeasonList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitSeasonNew(item.lqat_no, null);
                        break;
                    case "7":
                        item.limitYearList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitYearNew(item.lqat_no, null);
                        break;

                    default:
                        break;
                }
                // limit_type_no can add a second scope kind. A list is queried only if it is still
                // null or empty, so when both fields name the same kind the lookup is not
                // repeated. For example, limit_type "2" with limit_type_no "3" fills both the
                // class and the brand lists.
                switch (item.limit_type_no)
                {
                    case "1":
                        if (item.limitItemList == null || item.limitItemList.Count <= 0)
                            item.limitItemList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitItemNew(item.lqat_no, null);
                        break;
                    case "2":
                        if (item.limitClsList == null || item.limitClsList.Count <= 0)
                            item.limitClsList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitClsNew(item.lqat_no, null);
                        break;
                    case "3":
                        if (item.limitBrandList == null || item.limitBrandList.Count <= 0)
                            item.limitBrandList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitBrandNew(item.lqat_no, null);
                        break;
                    case "4":
                        if (item.limitSupList == null || item.limitSupList.Count <= 0)
                            item.limitSupList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitSupNew(item.lqat_no, null);
                        break;
                    case "5":
                        if (item.limitBrandnameList == null || item.limitBrandnameList.Count <= 0)
                            item.limitBrandnameList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitBrandNameNew(item.lqat_no, null);
                        break;
                    case "6":
                        if (item.limitSeasonList == null || item.limitSeasonList.Count <= 0)
                            item.limitSeasonList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitSeasonNew(item.lqat_no, null);
                        break;
                    case "7":
                        if (item.limitYearList == null || item.limitYearList.Count <= 0)
                            item.limitYearList = new MILELOR.Mobile.BLL.ZY.BizQianTaiGift().SelectLimitYearNew(item.lqat_no, null);
                        break;

                    default:
                        break;
                }
            }
            // Success here always means at least one voucher was found.
            errorEr = ErrorCode.正常返回码;
            r.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            r.oResult = JsonHelp.ToString(lst);
            r.bResult = true;
            r.errMsg = "查询成功";
            return r;
        }
        #endregion


        /// <summary>
        /// 获取会员可获得积分
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetVipJf(GetVipJfParam param)
        {
            // The failure message is set up front, so any early return carries it.
            Model.Result r = new Model.Result();
            r.bResult = false;
            r.errMsg = "获取积分失败";
            if (param == null || !(param.softid == (int)EnumMobileSoftID.金软通云手机小票单))
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            // sysobjects is checked by name, so a database without this procedure gets a dedicated
            // error code instead of a failed call.
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_get_vip_integral_local_output'") <= 0)
            {
                r.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.会员抵现缺少存储过程);
                return r;
            }
            // The member type is translated by matching wmb_type against vip_type. The type_id of
            // the single value read back is sent as @card_type.
            string type_id = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(" select [type_id] from pos_t_vip_type where wmb_type in('" + SqlSafe(param.vip_type) + "')"));
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                new SqlParameter("@card_type",SqlDbType.VarChar,10),
                new SqlParameter("@vip_flag",SqlDbType.VarChar,3),
                new SqlParameter("@total_integral_return",SqlDbType.Decimal,14)
            };
            paras[0].Value = param.sheet_no;
            paras[1].Value = param.sell_way;
            paras[2].Value = param.is_integral;
            paras[3].Value = type_id;
            // A vip_flag of "1" is sent as "0|1". Every other value, null included, is sent as
            // "0|0".
            paras[4].Value = param.vip_flag == "1" ? "0|1" : "0|0";
            // The procedure returns the earned points through this output parameter, and
            // RunProcedureValue is told to read it by name.
            paras[5].Direction = ParameterDirection.Output;

            Log.WriteDebug(typeof(ZD.BizAndroidCuXiao), "获取积分结果：exec pr_get_vip_integral_local_output " + param.sheet_no + "','" + param.sell_way + "','" + param.is_integral + "','" + type_id + "','" + param.vip_flag + "',@total_integral_return output");
            string sErr = "";
            // oResult takes the string RunProcedureValue hands back through its out argument.
            // bResult is set true without that string being inspected.
            int iR = DbHelperSQL.RunProcedureValue("pr_get_vip_integral_local_output", paras, "@total_integral_return", out sErr);
            r.oResult = sErr;
            r.bResult = true;
            r.errMsg = "获取完成";
            return r;
        }
    }
}
