/*
 * Runs the front-till coupon and points operations against the database: points exchange,
 * points-for-cash, coupon lookup, coupon locking and use, group-buy coupon use, and a member's
 * sales history. Nearly every public method first requires a request whose softid equals -8, then
 * either runs a stored procedure through DbHelperSQL or builds a SQL text query. Each result is
 * packed into a Result, with bResult for success, errMsg for the message, sErrCode for the error
 * code and a JSON string in oResult. SelectLq, SelectLq_new and SelectLqatInfo call the
 * SelectLimit helpers to attach a coupon's restriction lists. SaveScoreExchange can instead
 * forward the request to a remote cashier service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using System.Data.SqlClient;
using MILELOR.Utility;

using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 礼券
    /// </summary>
    public class BizQianTaiGift : IQianTaiGiftBLL
    {
        /// <summary>
        /// Scratch holder for the ErrorCode that a method is about to write into res.sErrCode as
        /// its integer text. It is instance state shared by every method, so calls running at the
        /// same time on one instance write over the same field.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal in the
            // string-built queries below; for example O'Neil becomes O''Neil. A null input returns
            // null, and AppendFormat then writes an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询可兑换商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetExchangeLst(pos_giftParam param)
        {
            // Lists the items that can be exchanged for points at a branch by running
            // pr_vippos_IntergralItem with branch_no and item_no. Each row of the first result set
            // is mapped through DataRowToModel, and the list is returned as JSON in oResult.
            Result res = new Result();
            List<pos_giftResult> list = new List<pos_giftResult>();
            res.bResult = false;

            StringBuilder strSql = new StringBuilder();
            // This softid gate recurs in most public methods below: a null param or any softid
            // other than -8 skips all database work and returns only the missing-ID message.
            if (param != null && param.softid == -8)
            {


                SqlParameter[] ps ={
                                          new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                                          new SqlParameter("@item_no",SqlDbType.VarChar,20)
                                      };

                ps[0].Value = param.branch_no;
                ps[1].Value = param.item_no;

                string strErr = string.Empty;
                // RunProcedure reports failure through strErr rather than by throwing, so a
                // non-blank strErr is the only failure test here and the DataSet is not read in
                // that case.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntergralItem", ps, "table1", out strErr);
                if (!string.IsNullOrWhiteSpace(strErr))
                {
                    res.bResult = false;
                    res.errMsg = strErr;
                }
                else
                {

                    // When there is no table, the list stays empty. The call still counts as
                    // successful and oResult holds the serialized empty list.
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        foreach (DataRow dr in dt.Rows)
                        {
                            list.Add(DataRowToModel(dr));
                        }
                    }


                    // oResult carries JSON text rather than the list itself, so callers must
                    // deserialize it as a list of pos_giftResult.
                    res.oResult = JsonHelp.ToString(list);
                    res.bResult = true;
                    res.errMsg = "获取完成";
                }

            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return res;

        }

        /// <summary>
        /// Copies the procedure's columns into a pos_giftResult. Each column name must exist in the
        /// row, because DataRow's string indexer throws when a column is missing. A null row yields
        /// a model that has none of these fields set, not even softid.
        /// </summary>
        private pos_giftResult DataRowToModel(DataRow row)
        {
            var ret = new pos_giftResult();
            if (row != null)
            {
                // softid is set to -8 rather than read from the row, so every mapped item carries
                // the same value that the softid gate accepts.
                ret.softid = -8;
                ret.item_no = UtilityHandler.ToStringEx(row["item_no"]);
                ret.give_num = UtilityHandler.ToDecimalEx(row["give_num"]);
                ret.min_point = UtilityHandler.ToDecimalEx(row["min_point"]);
                ret.more_money = UtilityHandler.ToDecimalEx(row["more_money"]);
                ret.memo = UtilityHandler.ToStringEx(row["memo"]);
                ret.item_name = UtilityHandler.ToStringEx(row["item_name"]);
                ret.item_subno = UtilityHandler.ToStringEx(row["item_subno"]);
                ret.item_barcode= UtilityHandler.ToStringEx(row["item_barcode"]);
                ret.item_unit_no = UtilityHandler.ToStringEx(row["item_unit_no"]);
                ret.item_clsno = UtilityHandler.ToStringEx(row["item_clsno"]);
                ret.item_brand= UtilityHandler.ToStringEx(row["item_brand"]);
            }
            return ret;
        }

        /// <summary>
        /// 积分换购保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SaveScoreExchange(posGiftParam param,string key)
        {
            // Saves a points exchange, which adds to or takes from a member's points. The request
            // is handled locally in two cases: when company is "jrf", or when the member card
            // exists in pos_t_vip_info. In every other case it is forwarded to a remote vip
            // service. key is used only on the forwarding path, where it must hold at least 8
            // characters.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                // With company "jrf", the local procedure runs without first checking that the
                // card exists in pos_t_vip_info.
                if (param.company == "jrf")
                {
                    SqlParameter[] ps ={
                                              new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                                              new SqlParameter("@sUser",SqlDbType.VarChar,20),
                                              new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                              new SqlParameter("@vip_no",SqlDbType.VarChar,50),
                                              new SqlParameter("@vipIntegral",SqlDbType.Decimal,14),
                                              new SqlParameter("@consAmt",SqlDbType.Decimal,14),
                                              new SqlParameter("@sMemo",SqlDbType.VarChar,200) 
                                          };
                    ps[0].Value = param.branch_no;
                    ps[1].Value = param.oper_id;
                    ps[2].Value = param.sheet_no;
                    ps[3].Value = param.vip_no;
                    ps[4].Value = param.vip_integral;
                    ps[5].Value = param.cons_amt;
                    ps[6].Value = param.m_memo;

                    string strErr = string.Empty;
                    // pr_vippos_IntegralAddDec gets the branch, operator, sheet number, card,
                    // points, amount and memo, and is expected to return the new flow number in
                    // its first cell.
                    DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", ps, "table1", out strErr);
                    //返回值
                    string sFlowID = string.Empty;
                    if (!String.IsNullOrWhiteSpace(strErr))
                    {
                        res.bResult = false;
                        res.errMsg = strErr;
                    }
                    else
                    {

                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            // Only the first cell of the first row is read, and it becomes oResult
                            // as a plain string, not JSON. If no table comes back, oResult is the
                            // empty string and the call still reports success.
                            sFlowID = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                        }

                        res.oResult = sFlowID;
                        res.bResult = true;
                        res.errMsg = "积分兑换完成";
                    }

                }
                else if (DbHelperSQL.GetCount("pos_t_vip_info", " [card_id]='" + SqlEscape(param.vip_no) + "'") > 0)
                {
                    // Reached when company is not "jrf" but GetCount finds at least one
                    // pos_t_vip_info row whose card_id equals vip_no. The procedure call and
                    // result handling that follow are identical to the "jrf" branch.
                    SqlParameter[] ps ={
                                              new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                                              new SqlParameter("@sUser",SqlDbType.VarChar,20),
                                              new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                              new SqlParameter("@vip_no",SqlDbType.VarChar,50),
                                              new SqlParameter("@vipIntegral",SqlDbType.Decimal,14),
                                              new SqlParameter("@consAmt",SqlDbType.Decimal,14),
                                              new SqlParameter("@sMemo",SqlDbType.VarChar,200) 
                                          };
                    ps[0].Value = param.branch_no;
                    ps[1].Value = param.oper_id;
                    ps[2].Value = param.sheet_no;
                    ps[3].Value = param.vip_no;
                    ps[4].Value = param.vip_integral;
                    ps[5].Value = param.cons_amt;
                    ps[6].Value = param.m_memo;

                    string strErr = string.Empty;
                    DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", ps, "table1", out strErr);
                    //返回值
                    string sFlowID = string.Empty;
                    if (!String.IsNullOrWhiteSpace(strErr))
                    {
                        res.bResult = false;
                        res.errMsg = strErr;
                    }
                    else
                    {

                        if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = ds.Tables[0];
                            sFlowID = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                        }

                        res.oResult = sFlowID;
                        res.bResult = true;
                        res.errMsg = "积分兑换完成";
                    }
                }
                else
                {
                    // The card is not known locally, so the request goes to a vip service whose
                    // address comes from BizHuiYuan.GetVipService.
                    string svpn = string.Empty;
                    // When Utils.isHT() returns "1", the address is looked up with the card
                    // number. Otherwise it is looked up under the fixed name vip_srv3_addr.
                    if (Utils.isHT() == "1")
                    {
                        svpn = new BLL.ZY.BizHuiYuan().GetVipService(param.vip_no);
                    }
                    else
                    {
                        svpn = new BLL.ZY.BizHuiYuan().GetVipService("vip_srv3_addr");
                    }
                    // A blank address skips the forwarding step entirely, and res is returned as
                    // it was constructed, with no message set here.
                    if (!string.IsNullOrWhiteSpace(svpn))
                    {
                        posGiftParam posGiftParam = new posGiftParam();
                        string ss;
                        string crc;
                        //去掉company字段，让云端以业务端为准
                        posGiftParam = param;
                        // The assignment just above makes posGiftParam the caller's own object, so
                        // clearing company here also clears it on param. The posGiftParam created
                        // on the earlier line is discarded.
                        posGiftParam.company = "";
                        // The parameter object is serialized to JSON and passed through
                        // IOEDString.Request, with the first 8 characters of key as the second
                        // argument. A key shorter than 8 characters makes Substring throw
                        // ArgumentOutOfRangeException, and a null key throws
                        // NullReferenceException.
                        ss = IOEDString.Request(JsonHelp.ToString(posGiftParam), key.Substring(0, 8));
                        // The check value is the HashEncode.GetMD5 digest of the encoded payload,
                        // not of the plain JSON. The receiving side therefore has to hash the same
                        // encoded text.
                        crc = HashEncode.GetMD5(ss);
                        // The whole Result comes back from BLUitils.UpDataYD, which posts to the
                        // service's CashierService.ashx endpoint with the action name
                        // scoreexchange. Its success flag and messages replace anything set
                        // earlier.
                        res = BLUitils.UpDataYD(svpn + "/CashierService.ashx", ss, crc, key, "scoreexchange");
                        // The log records the service address, the JSON of the parameters with
                        // company already cleared, and the returned Result.
                        MILELOR.Utility.Log.WriteInfo(typeof(BizHuiYuan), "会员积分兑换,积分加减 addr:" + svpn + ",sp:" + JsonHelp.ToString(posGiftParam) + " ,strRet:" + JsonHelp.ToString(res));
                    }

                }
            }
            else
            {
                // Unlike the other branches, this leaves bResult and sErrCode at the values Result
                // starts with.
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return res;

        }


        /// <summary>
        /// 会员消费流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipSaleFlow(vipSaleFlowParam param)
        {
            // Returns one page of a member's sold line items as JSON. No stored procedure is used.
            // The query is built as text and ends with a ROW_NUMBER range filter so that only the
            // requested page comes back.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append(" select * from ( ");
                // The wrapping "select * from (" is needed because a ROW_NUMBER alias such as
                // rowNum cannot be filtered in the same SELECT that defines it. The outer query
                // applies the page range to it.
                strSql.Append(@" Select	ROW_NUMBER() Over(order by a.oper_date, a.flow_no, a.item_no, a.sell_way, a.sale_price, a.sale_qnty, a.sale_money) as rowNum, a.flow_no,a.branch_no,a.source_price,a.sale_price,a.sale_zr As sale_zr,a.sale_qnty As sale_qnty,");
                strSql.Append(@"a.sale_money As sale_money,a.cost_price,a.sell_way,a.oper_id, a.sale_man,a.counter_no,a.oper_date,a.other1 As sale_other1,");
                strSql.Append(@"a.jh,a.work_group,a.card_id As vip_no,c.item_subno,c.item_name, c.item_subname,c.item_barcode,");
                strSql.Append(@"c.item_valid_day,c.item_clsno,c.item_brand,c.item_brandname, c.item_unit_no,c.item_size");
                // The left join keeps sale lines whose item_no has no match in view_item_info,
                // with their item columns returned as null.
                strSql.Append(@" From view_sale_vip_detail a Left	Join view_item_info c On a.item_no = c.item_no");
                // card_id is matched against vip_no after its quotes are escaped. No branch or
                // date filter is applied, so the paging covers the member's whole history.
                strSql.AppendFormat(" Where a.card_id = '{0}'", SqlEscape(param.vip_no));
                // Pages are fixed at 20 rows, ordered by oper_date, then by flow number and line
                // columns so that rows sharing an oper_date keep their page. pageIndex 1 gives
                // rows 1 to 20 and pageIndex 3 gives rows 41 to 60. A pageIndex of 0 or less gives
                // an empty list.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", ((param.pageIndex - 1) * 20 + 1), param.pageIndex * 20);



                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                // DataTableChangeList maps the table onto vipSaleFlowResult. This path has no
                // error branch: once past the softid gate it always reports success, even for an
                // empty page.
                List<vipSaleFlowResult> list = JsonHelp.DataTableChangeList<vipSaleFlowResult>(dt);
                res.oResult = JsonHelp.ToString(list);
                res.bResult = true;
                res.errMsg = "查询成功";
            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return res;
        }

        /// <summary>
        /// 会员积分抵现
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipIntegralUse(posGiftParam param)
        {
            // Asks pr_vip_get_integralpay how many of the member's points can be turned into cash
            // against the sale. The procedure gets branch, card type, available points, sale
            // amount and amount still to pay. It answers with a points or status value in the
            // first cell and a cash amount in the second.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                SqlParameter[] ps ={
                                          new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                          new SqlParameter("@card_type",SqlDbType.VarChar,2),
                                          new SqlParameter("@integral",SqlDbType.Decimal,14),
                                          new SqlParameter("@sale_amt",SqlDbType.Decimal,14),
                                          new SqlParameter("@needpay_amt",SqlDbType.Decimal,14) 
                                      };
                ps[0].Value = param.branch_no;
                ps[1].Value = param.card_type;
                ps[2].Value = param.vip_integral;
                ps[3].Value = param.sale_amt;
                ps[4].Value = param.needpay_amt;

                // The debug line writes the procedure call with the actual argument values, so the
                // same call can be rerun by hand.
                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiGift), "会员积分抵现查询 exec pr_vip_get_integralpay  '" + param.branch_no + "','" + param.card_type + "'," + param.vip_integral + "," + param.sale_amt + "," + param.needpay_amt);
                string strErr = string.Empty;
                // The DataSet form of RunProcedure is used because the answer comes back as a
                // result row, not through output parameters.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vip_get_integralpay", ps, "table1", out strErr);
                //返回值
                string c_retcode = string.Empty;
                decimal c_ret_payamt = 0;
                if (!String.IsNullOrWhiteSpace(strErr))
                {
                    res.bResult = false;
                    res.errMsg = strErr;
                }
                else
                {

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The first cell is read twice: as text for the points figure used further
                        // down, and as an integer for the status switch.
                        c_retcode = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                        c_ret_payamt = UtilityHandler.ToDecimalEx(dt.Rows[0][1]);
                        // Only -1 to -4 are treated as failures, and each returns at once with its
                        // own ErrorCode. Any other value, including 0, falls through and is
                        // reported as the number of points to use.
                        int sts = UtilityHandler.ToIntEx(dt.Rows[0][0]);
                        switch (sts)
                        {
                            case -4://未满足最少使用积分
                                res.bResult = false;
                                res.errMsg = "未满足最少使用积分！";
                                errorEr = ErrorCode.PosGiftIntegral_Low;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                                return res;
                            case -3://积分抵现方案最小积分单位为0
                                res.bResult = false;
                                res.errMsg = "积分抵现方案最小积分单位为0，请检查设置！";
                                errorEr = ErrorCode.PosGiftCoupon_Must;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                                return res;
                            case -2://积分不够
                                res.bResult = false;
                                res.errMsg = "积分不够，无法抵现！";
                                errorEr = ErrorCode.PosGiftIntegral_Less;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                                return res;
                            case -1://无可用方案
                                res.bResult = false;
                                res.errMsg = "无可用积分抵现方案，请到后台【金卡】-【积分抵现规则设置】设置方案！";
                                errorEr = ErrorCode.PosGiftIntegral_NoPlan;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                                return res;
                        }
                    }

                    // In the success path, the first cell holds the points to use and the second
                    // holds the cash they are worth. For example, a row of 200 and 2.00 becomes
                    // ret_integral 200 and ret_payamt 2.00 in the JSON.
                    VipIntegralUse useIntegral = new VipIntegralUse();
                    useIntegral.ret_integral = UtilityHandler.ToDecimalEx(c_retcode);//抵现积分
                    useIntegral.ret_payamt = c_ret_payamt;//抵现金额

                    res.oResult = JsonHelp.ToString(useIntegral);
                    res.bResult = true;
                    res.errMsg = "会员积分抵现查询计算完成";
                }

            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return res;

        }

        /// <summary>
        /// 团购礼券核销
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result TgLqSale(TGGiftVerificationParam param)
        {
            // Uses a group-buy coupon through pr_vip_use_tglq. The branch, coupon number, card and
            // salesperson are sent together as one JSON string, and the outcome is read from the
            // procedure's result rows.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                var tgSave = new TGGiftVerification();
                tgSave.branch_no = param.branch_no;//机构代码
                tgSave.lq_no = param.lq_no;//礼券券号
                tgSave.vip_no = param.vip_no;//会员卡号
                tgSave.zg_id = param.zg_id;//营业员（非必须）
                TGGiftVerification posGift = tgSave;

                // A size of -1 makes SqlClient send the parameter as varchar(max), so the JSON is
                // not cut to a fixed length.
                SqlParameter[] ps ={
                                          new SqlParameter("@json_parm",SqlDbType.VarChar,-1)
                                      };
                // posGift is the same object as tgSave, so the JSON holds exactly the four fields
                // copied above.
                ps[0].Value = JsonHelp.ToString(posGift);

                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiGift), "团购礼券核销 exec pr_vip_use_tglq    '" + JsonHelp.ToString(posGift) + "'");
                string strErr = string.Empty;
                DataSet ds = DbHelperSQL.RunProcedure("pr_vip_use_tglq", ps, "table1", out strErr);
                //返回值
                if (!String.IsNullOrWhiteSpace(strErr))
                {
                    errorEr = ErrorCode.PosGift_ErroCode;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    res.bResult = false;
                    res.errMsg = strErr;
                }
                else
                {
                    // A call that raises no error and returns no table at all counts as a
                    // completed use, with no code or payload set.
                    if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
                    {
                        res.bResult = true;
                        res.errMsg = "核销完成";
                        return res;
                    }
                    // Every returned table is read, and each pass overwrites res, so the first row
                    // of the last table decides the outcome. The first cell is a status, the
                    // second a message and the third a payload placed in oResult.
                    foreach (DataTable dt in ds.Tables)
                    {
                        string ss0 = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                        string ss1 = UtilityHandler.ToStringEx(dt.Rows[0][1]);
                        string ss2 = UtilityHandler.ToStringEx(dt.Rows[0][2]);

                        MILELOR.Utility.Log.WriteDebug(typeof(BizAndroidCuXiao), "团购礼券核销2:" + ss0 + "，" + ss1 + "，" + ss2);
                        // Status "0" means success, and the procedure's message is appended to the
                        // completion text. Any other status fails with the procedure's message as
                        // errMsg.
                        if (ss0 == "0")
                        {
                            errorEr = ErrorCode.Sucessed;
                            res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            res.bResult = true;
                            res.oResult = ss2;
                            res.errMsg = "核销完成，" + ss1;
                        }
                        else
                        {
                            errorEr = ErrorCode.PosGift_ErroCode;
                            res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            res.bResult = false;
                            res.oResult = ss2;
                            res.errMsg = ss1;
                        }

                    }
                }

            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return res;

        }

        /// <summary>
        /// 礼券核销
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result LqSale(GiftVerificationParam param)
        {
            // Marks a coupon as used against a sale by running pr_vippos_lqsalezg with the coupon
            // number, flow number, sale time and salesperson. Success depends only on the
            // procedure raising no error.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                SqlParameter[] ps ={
                                          new SqlParameter("@lq_no",SqlDbType.VarChar,30),
                                          new SqlParameter("@flow_no",SqlDbType.VarChar,20),
                                          new SqlParameter("@sale_date",SqlDbType.DateTime),
                                          new SqlParameter("@zg_id",SqlDbType.VarChar,10)
                                      };
                ps[0].Value = param.stamp_no;
                ps[1].Value = param.sheet_no;
                // A blank date_time is replaced by the current local time in yyyy-MM-dd HH:mm:ss
                // form. Either way a string is given to a DateTime-typed parameter, so date_time
                // must be text that SqlClient can convert to a date.
                ps[2].Value = (string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time);
                ps[3].Value = param.zg_id;

                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销 exec pr_vippos_lqsalezg    '" + param.stamp_no + "','" + param.sheet_no + "','" + (string.IsNullOrWhiteSpace(param.date_time) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : param.date_time) + "','" + param.zg_id + "'");
               
                string strErr = string.Empty;
                // This overload of RunProcedure returns no DataSet, so the procedure's result rows
                // are not read. Only strErr is checked below.
                int iReturn = DbHelperSQL.RunProcedure("pr_vippos_lqsalezg", ps, out strErr );
                //返回值
                if (string.IsNullOrWhiteSpace(strErr))
                {
                    // Sucessed is written through errorEr into sErrCode. The failure branch below
                    // uses PosGift_ErroCode in the same way.
                    errorEr = ErrorCode.Sucessed;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    res.bResult = true;
                    res.errMsg = "礼券核销完成";
                }
                else
                {
                    errorEr = ErrorCode.PosGift_ErroCode;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    res.bResult = false;
                    res.errMsg = strErr;
                }

            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return res;

        }

        /// <summary>
        /// 礼券核销前的验证及锁定
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result LqUseVerify(GiftUseVerifyParam param)
        {

            // Checks a coupon before it is used and locks it for a sale by running
            // pr_vippos_lquse. The coupon, item, branch, operator, terminal, card, used amount,
            // sheet amount and flow number are passed in. On acceptance, the coupon's value and
            // restriction settings are returned as JSON.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                SqlParameter[] ps ={
                                          new SqlParameter("@lq_no",SqlDbType.VarChar,30),
                                          new SqlParameter("@item_no",SqlDbType.VarChar,13),
                                          new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                          new SqlParameter("@oper_id",SqlDbType.VarChar,6),
                                          new SqlParameter("@jh",SqlDbType.VarChar,6),
                                          new SqlParameter("@vip_no",SqlDbType.VarChar,20),
                                          new SqlParameter("@used",SqlDbType.Decimal,10),
                                          new SqlParameter("@sheet_amt",SqlDbType.Decimal,18) ,
                                          new SqlParameter("@flow_no",SqlDbType.VarChar,20) 
                                      };
                ps[0].Value = param.stamp_no;
                ps[1].Value = param.item_no;
                ps[2].Value = param.branch_no;
                ps[3].Value = param.oper_id;
                ps[4].Value = param.jh;
                ps[5].Value = param.vip_no;
                ps[6].Value = param.used;
                ps[7].Value = param.sheet_amt;
                ps[8].Value = param.sheet_no;

                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiGift), "礼券核销前的验证及锁定 exec pr_vippos_lquse '" + param.stamp_no + "','" + param.item_no + "','" + param.branch_no + "','" + param.oper_id + "','" + param.jh + "','" + param.vip_no + "'," + param.used + "," + param.sheet_amt + ",'" + param.sheet_no + "'");
                string strErr = string.Empty;
                // A procedure error is reported with PosGift_CodeErr, the same code used for the
                // rejection codes in the switch below.
                DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_lquse", ps, "table1", out strErr);
                //返回值
                string retcode = string.Empty;
                string err = string.Empty;
                if (!String.IsNullOrWhiteSpace(strErr))
                {
                    errorEr = ErrorCode.PosGift_CodeErr;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    res.bResult = false;
                    res.errMsg = strErr;
                }
                else
                {

                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        // The first row is expected to carry "code" and "err" columns. On
                        // acceptance it also carries the coupon columns read in the default case.
                        retcode = UtilityHandler.ToStringEx(dt.Rows[0]["code"]);
                        err = UtilityHandler.ToStringEx(dt.Rows[0]["err"]);
                        // Codes -1, -2, -3 and -5 through -11 reject the coupon with the
                        // procedure's own err text. -4 is not in this list, so it and every other
                        // code fall to the default case.
                        switch (retcode)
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
                                res.bResult = false;
                                res.errMsg = err;
                                errorEr = ErrorCode.PosGift_CodeErr;
                                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                                return res;
                            // An accepted coupon's attribute, value, activity number, limit type,
                            // stand-alone flag and minimum amount are packed into GiftUseVerify
                            // and serialized into oResult.
                            default:
                                res.bResult = true;
                                GiftUseVerify giftUse = new GiftUseVerify();
                                giftUse.lq_attr = UtilityHandler.ToStringEx(dt.Rows[0]["lq_attr"]);
                                giftUse.lq_value = UtilityHandler.ToDecimalEx(dt.Rows[0]["lq_value"]);
                                giftUse.lqat_no = UtilityHandler.ToStringEx(dt.Rows[0]["lqat_no"]);
                                giftUse.limit_type = UtilityHandler.ToStringEx(dt.Rows[0]["limit_type"]);
                                giftUse.alone_flag = UtilityHandler.ToStringEx(dt.Rows[0]["alone_flag"]);
                                giftUse.low_amt = UtilityHandler.ToDecimalEx(dt.Rows[0]["low_amt"]);
                                res.oResult = JsonHelp.ToString(giftUse);
                                break;
                        }

                    }
                    // Reached both after the default case and when no table came back. In the
                    // no-table case the call reports success with oResult left unset.
                    res.bResult = true;
                    errorEr = ErrorCode.Sucessed;
                    res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                    res.errMsg = "礼券核销前的验证及锁定完成";

                }

            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return res;
        }

        /// <summary>
        /// 查询会员券信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLq(SelectGiftParam param)
        {
            // Finds coupons in status '4' or '5' in one of two ways. With type "1" it finds them
            // by member card. Otherwise it finds them by coupon number, and then by barcode if the
            // number matches nothing. Each coupon's restriction list is attached before the list
            // is returned as JSON.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                StringBuilder strSql = new StringBuilder();
                // Type "1" searches by vip_no through the member-coupon link table. Every other
                // type value, including null, searches by stamp_no.
                if (param.type == "1")//查询会员可用券
                {
                    strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag ");
                    strSql.Append(",b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo ");
                    strSql.Append(",b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand,c.is_rand,c.is_buy,c.buy_amt,c.kl_rate  ");
                    strSql.Append(",c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                    // The comma join with vip_lqinfo becomes an inner join through the
                    // a.lq_no=b.lq_no condition below. The left joins keep coupons that have no
                    // activity or type row, with those columns returned as null.
                    strSql.Append(" from vip_lqinfo a,lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    strSql.AppendFormat("  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlEscape(param.vip_no));

                    // date_type "1" keeps only coupons whose start date is already past and whose
                    // end date is still ahead. Both comparisons are strict, so a coupon whose
                    // start or end equals the current time is left out.
                    if (param.date_type == "1")
                    {
                        strSql.AppendFormat(" and b.start_date<GETDATE() and b.end_date>GETDATE() "); //有效期
                    }
                }
                else
                {
                    strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                    strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                    strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand,c.is_rand,c.is_buy,c.buy_amt,c.kl_rate  ");
                    strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                    strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    // The coupon number is matched exactly on lq_no. The same stamp_no value is
                    // tried against barcode further down if nothing is found.
                    strSql.AppendFormat(" where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));


                    if (param.date_type == "1")
                    {
                        strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() "); //有效期
                    }
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + strSql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

                // An empty member search is still a success, but it carries PosGift_NoGifts so
                // callers can tell "no coupons" apart from a list.
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    if (param.type == "1")//查询会员可用券
                    {
                        errorEr = ErrorCode.PosGift_NoGifts;
                        res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        res.bResult = true;
                        res.errMsg = "查询成功,没有可使用礼券";
                        return res;
                    }
                    else//使用券号未查到，使用券条码再进行查询
                    {
                        // This second query differs from the number query only in its where
                        // clause, which matches barcode instead of lq_no. So a scanned barcode
                        // finds the same coupon data that its number would.
                        strSql = new StringBuilder();
                        strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                        strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                        strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand,c.is_buy,c.buy_amt,c.kl_rate  ");
                        strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,d.lq_name,d.elec_flag,d.special_flag ");
                        strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                        strSql.AppendFormat(" where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));


                        if (param.date_type == "1")
                        {
                            strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() "); //有效期
                        }

                        dt = DbHelperSQL.QueryTable(strSql.ToString());


                        if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                        {
                            errorEr = ErrorCode.PosGift_NoGifts;
                            res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            res.bResult = true;
                            res.errMsg = "查询成功,没有可使用礼券";
                            return res;
                        }
                    }
                }

                // Each coupon costs one more query below when its limit_type has a restriction
                // table, so a member with many coupons causes many round trips.
                List<lq_infoResult> list = JsonHelp.DataTableChangeList<lq_infoResult>(dt);

                foreach (var i in list)
                {
                    // Types 1 and 4 share the item list, 2 and 5 share the class list, and 3 and 6
                    // share the brand list, so the list alone does not show whether items are
                    // included or excluded. Any other limit_type leaves all three lists unset.
                    switch (i.limit_type)//限定类型:1-指定商品,4-指定商品排除,2-指定商品类别,5-指定类别排除,3-指定品牌,6-指定品牌排除
                    {
                        case "1":
                        case "4":
                            i.limitItemList = SelectLimitItem(i.lqat_no, null);
                            break;
                        case "2":
                        case "5":
                            i.limitClsList = SelectLimitCls(i.lqat_no, null);
                            break;
                        case "3":
                        case "6":
                            i.limitBrandList = SelectLimitBrand(i.lqat_no, null);
                            break;
                    }
                }


                errorEr = ErrorCode.Sucessed;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                res.oResult = JsonHelp.ToString(list);
                res.bResult = true;
                res.errMsg = "查询成功";
            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return res;

        }

        /// <summary>
        /// 查询会员券信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLq_new(SelectGiftParam param)
        {
            // Does the same lookups as SelectLq, with the same fallback from coupon number to
            // barcode. It also reads c.limit_type_no and maps rows to lqInfo_NewResult, which has
            // nine kinds of restriction list instead of three.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                StringBuilder strSql = new StringBuilder();
                if (param.type == "1")//查询会员可用券
                {
                    strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag ");
                    strSql.Append(",b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo ");
                    strSql.Append(",b.cancel_date,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand,c.is_rand,c.is_buy,c.buy_amt,c.kl_rate  ");
                    // limit_type_no from the activity table is selected here so that a second
                    // restriction list can be loaded in the second switch below.
                    strSql.Append(",c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                    strSql.Append(" from vip_lqinfo a,lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    strSql.AppendFormat("  where a.lq_no=b.lq_no and a.vip_no='{0}' and b.lq_status in('4','5')", SqlEscape(param.vip_no));

                    if (param.date_type == "1")
                    {
                        strSql.AppendFormat(" and b.start_date<GETDATE() and b.end_date>GETDATE() "); //有效期
                    }
                }
                else
                {
                    strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                    strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                    strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand,c.is_rand,c.is_buy,c.buy_amt,c.kl_rate ");
                    strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                    strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                    strSql.AppendFormat(" where  b.lq_no ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));


                    if (param.date_type == "1")
                    {
                        strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() "); //有效期
                    }
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizQianTaiGift), "查询礼券:" + strSql.ToString());
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());

                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    if (param.type == "1")//查询会员可用券
                    {
                        errorEr = ErrorCode.PosGift_NoGifts;
                        res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                        res.bResult = true;
                        res.errMsg = "查询成功,没有可使用礼券";
                        return res;
                    }
                    else//使用券号未查到，使用券条码再进行查询
                    {
                        strSql = new StringBuilder();
                        strSql.Append(" select b.lq_no,b.lqat_no,b.lq_type,b.lq_status,b.valid_flag,b.limit_type,b.lq_attr,b.lq_value,b.low_amt,b.limit_nums,b.alone_flag  ");
                        strSql.Append(" ,b.sale_flowno,b.sale_date,b.start_date,b.end_date,b.create_branch,b.create_date,b.create_man,b.pub_branch,b.pub_date,b.pub_man,b.pub_type,b.pub_memo,b.cancel_date  ");
                        strSql.Append(" ,b.cancel_branch,b.cancel_man,b.pseudocode,b.barcode,b.viparea_no,b.lock_str,c.lqat_name,c.wx_memo,c.is_rand,c.is_rand,c.is_buy,c.buy_amt,c.kl_rate  ");
                        strSql.Append(" ,c.min_amt,c.max_amt,c.limit_qty_type,c.limit_qty,c.limit_type_no,d.lq_name,d.elec_flag,d.special_flag ");
                        strSql.Append(" from lq_info  b left join vip_lqat c on b.lqat_no=c.lqat_no  left join vip_lqtype d on b.lq_type=d.lq_type ");
                        strSql.AppendFormat(" where  b.barcode ='{0}' and b.lq_status in('4','5')", SqlEscape(param.stamp_no));


                        if (param.date_type == "1")
                        {
                            strSql.AppendFormat(" and  b.start_date<GETDATE() and  b.end_date>GETDATE() "); //有效期
                        }

                        dt = DbHelperSQL.QueryTable(strSql.ToString());


                        if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                        {
                            errorEr = ErrorCode.PosGift_NoGifts;
                            res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                            res.bResult = true;
                            res.errMsg = "查询成功,没有可使用礼券";
                            return res;
                        }
                    }
                }

                // Restriction lists are filled in two passes, first by limit_type and then by
                // limit_type_no. Each pass uses the New helpers, whose rows carry the is_cy
                // column.
                List<lqInfo_NewResult> list = JsonHelp.DataTableChangeList<lqInfo_NewResult>(dt);

                foreach (var i in list)
                {
                    // Here every code from 1 to 9 has its own list, with no shared include and
                    // exclude codes as in SelectLq. An unknown code loads nothing.
                    switch (i.limit_type)//限定类型:1-商品,2-类别,3-品牌,4-供应商,5-品牌名称,6-季节,7-年份,8-员工,9-楼层
                    {
                        case "1":
                            i.limitItemList = SelectLimitItemNew(i.lqat_no, null);
                            break;
                        case "2":
                            i.limitClsList = SelectLimitClsNew(i.lqat_no, null);
                            break;
                        case "3":
                            i.limitBrandList = SelectLimitBrandNew(i.lqat_no, null);
                            break;
                        case "4":
                            i.limitSupList = SelectLimitSupNew(i.lqat_no, null);
                            break;
                        case "5":
                            i.limitBrandnameList = SelectLimitBrandNameNew(i.lqat_no, null);
                            break;
                        case "6":
                            i.limitSeasonList = SelectLimitSeasonNew(i.lqat_no, null);
                            break;
                        case "7":
                            i.limitYearList = SelectLimitYearNew(i.lqat_no, null);
                            break;
                        case "8":
                            i.limitZgList = SelectLimitZgNew(i.lqat_no, null);
                            break;
                        case "9":
                            i.limitStoreyList = SelectLimitStoreyNew(i.lqat_no, null);
                            break;

                    }

                    // This second switch loads a list only when the first pass left it null or
                    // empty. For example, limit_type "1" with limit_type_no "3" gives both an item
                    // list and a brand list, while equal codes make one query unless the first
                    // returned nothing.
                    switch (i.limit_type_no)//限定类型:1-商品,2-类别,3-品牌,4-供应商,5-品牌名称,6-季节,7-年份,8-员工,9-楼层
                    {
                        case "1":
                            // The helpers return null rather than an empty list when no rows
                            // match. So a repeat query here happens only when the first pass found
                            // no rows or did not run for this list.
                            if (!(i.limitItemList != null && i.limitItemList.Count > 0))
                            {
                                //为空，下载指定商品
                                i.limitItemList = SelectLimitItemNew(i.lqat_no, null);
                            }
                            break;

                        case "2":
                            if (!(i.limitClsList != null && i.limitClsList.Count > 0))
                            {
                                i.limitClsList = SelectLimitClsNew(i.lqat_no, null);
                            }
                            break;


                        case "3":
                            if (!(i.limitBrandList != null && i.limitBrandList.Count > 0))
                            {
                                i.limitBrandList = SelectLimitBrandNew(i.lqat_no, null);
                            }
                            break;

                        case "4":
                            if (!(i.limitSupList != null && i.limitSupList.Count > 0))
                            {
                                i.limitSupList = SelectLimitSupNew(i.lqat_no, null);
                            }
                            break;

                        case "5":
                            if (!(i.limitBrandnameList != null && i.limitBrandnameList.Count > 0))
                            {
                                i.limitBrandnameList = SelectLimitBrandNameNew(i.lqat_no, null);
                            }
                            break;

                        case "6":
                            if (!(i.limitSeasonList != null && i.limitSeasonList.Count > 0))
                            {
                                i.limitSeasonList = SelectLimitSeasonNew(i.lqat_no, null);
                            }
                            break;


                        case "7":
                            if (!(i.limitYearList != null && i.limitYearList.Count > 0))
                            {
                                i.limitYearList = SelectLimitYearNew(i.lqat_no, null);
                            }
                            break;

                        case "8":
                            if (!(i.limitZgList != null && i.limitZgList.Count > 0))
                            {
                                i.limitZgList = SelectLimitZgNew(i.lqat_no, null);
                            }
                            break;

                        case "9":
                            if (!(i.limitStoreyList != null && i.limitStoreyList.Count > 0))
                            {
                                i.limitStoreyList = SelectLimitStoreyNew(i.lqat_no, null);
                            }
                            break;
                    }

                }


                errorEr = ErrorCode.Sucessed;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                res.oResult = JsonHelp.ToString(list);
                res.bResult = true;
                res.errMsg = "查询成功";
            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return res;

        }

        /// <summary>
        /// 查询礼券的限定信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLqatInfo(SelectGiftTypeParam param)
        {
            // Returns one restriction list for an activity number as JSON, chosen by limit_type
            // with the same pairing of codes as SelectLq. It reports success even when no list is
            // found.
            Result res = new Result();
            if (param != null && param.softid == -8)
            {
                // Only codes 1 to 6 are handled. For any other code, or when the helper returns
                // null because no rows match, oResult is left unset.
                switch (param.limit_type)//限定类型:1-指定商品,4-指定商品排除,2-指定商品类别,5-指定类别排除,3-指定品牌,6-指定品牌排除
                {
                    case "1":
                    case "4":
                        List<lq_limititem> limitItem = SelectLimitItem(param.lqat_no, null);
                        if (limitItem != null)
                        {
                            res.oResult = JsonHelp.ToString(limitItem);
                        }
                        break;
                    case "2":
                    case "5":

                        List<lq_limitcls> limitCls = SelectLimitCls(param.lqat_no, null);
                        if (limitCls != null)
                        {
                            res.oResult = JsonHelp.ToString(limitCls);
                        }
                        break;


                    case "3":
                    case "6":
                        List<lq_limitbrand> limitBrand = SelectLimitBrand(param.lqat_no, null);
                        if (limitBrand != null)
                        {
                            res.oResult = JsonHelp.ToString(limitBrand);
                        }
                        break;
                }
                // Success is set for every limit_type once the softid gate passes, so an unset
                // oResult means "no restrictions found", not an error.
                errorEr = ErrorCode.Sucessed;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                res.bResult = true;
                res.errMsg = "查询成功";

            }
            else
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }
            return res;

        }

        #region 查询满足条件的限定项
        /// <summary>
        /// 查询限定商品
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public List<lq_limititem> SelectLimitItem(string lqat_no, string item_no)
        {
            // Returns the item restriction rows for an activity, optionally narrowed to one item.
            // It returns null, not an empty list, when nothing matches, and callers throughout
            // this class test for null.
            List<lq_limititem> limitItem = null;
            StringBuilder lq_limitItem = new StringBuilder();
            // "where 1=1" lets each optional filter be appended as " and ..." without checking
            // whether it is the first. If both arguments are blank, every row of the table is
            // returned.
            lq_limitItem.Append(" select lqat_no,item_no  from lq_limititem where 1=1 ");

            // For example, SelectLimitItem("A01", null) runs "select lqat_no,item_no from
            // lq_limititem where 1=1 and lqat_no='A01'".
            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitItem.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_no)) lq_limitItem.AppendFormat(" and item_no='{0}' ", SqlEscape(item_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitItem.ToString());

            // When there are no rows, the method returns before DataTableChangeList is called,
            // which is why the result is null and not an empty list.
            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return limitItem;
            }

            limitItem = JsonHelp.DataTableChangeList<lq_limititem>(dt);
            return limitItem;

        }

        /// <summary>
        /// 查询限定类别
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="cls_no"></param>
        /// <returns></returns>
        public List<lq_limitcls> SelectLimitCls(string lqat_no, string cls_no)
        {
            // Class restrictions from lq_limitcls, built the same way as SelectLimitItem, with the
            // same null result when nothing matches.
            List<lq_limitcls> limitCls = null;
            StringBuilder lq_limitCls = new StringBuilder();
            lq_limitCls.Append(" select lqat_no,cls_no  from lq_limitcls where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitCls.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(cls_no)) lq_limitCls.AppendFormat(" and cls_no='{0}' ", SqlEscape(cls_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitCls.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return limitCls;
            }

            limitCls = JsonHelp.DataTableChangeList<lq_limitcls>(dt);
            return limitCls;

        }

        /// <summary>
        /// 查询限定品牌
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="brand_no"></param>
        /// <returns></returns>
        public List<lq_limitbrand> SelectLimitBrand(string lqat_no, string brand_no)
        {
            // Brand restrictions from lq_limitbrand, built the same way as SelectLimitItem, with
            // the same null result when nothing matches.
            List<lq_limitbrand> limitBrand = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,brand_no  from lq_limitbrand where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(brand_no)) lq_limitBrand.AppendFormat(" and brand_no='{0}' ", SqlEscape(brand_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return limitBrand;
            }

            limitBrand = JsonHelp.DataTableChangeList<lq_limitbrand>(dt);
            return limitBrand;

        }


        /// <summary>
        /// 查询满足条件的限定项New
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="item_no"></param>
        /// <returns></returns>
        public List<lq_limititem> SelectLimitItemNew(string lqat_no, string item_no)
        {
            // Same query as SelectLimitItem plus the is_cy column, which the New coupon lookups
            // need. Blank arguments still drop their filter, and no rows still give null.
            List<lq_limititem> limitItem = null;
            StringBuilder lq_limitItem = new StringBuilder();
            lq_limitItem.Append(" select lqat_no,item_no,is_cy  from lq_limititem where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitItem.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_no)) lq_limitItem.AppendFormat(" and item_no='{0}' ", SqlEscape(item_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitItem.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return limitItem;
            }

            limitItem = JsonHelp.DataTableChangeList<lq_limititem>(dt);
            return limitItem;

        }

        /// <summary>
        /// 查询限定类别
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="cls_no"></param>
        /// <returns></returns>
        public List<lq_limitcls> SelectLimitClsNew(string lqat_no, string cls_no)
        {
            // lq_limitcls read with is_cy added, for SelectLq_new.
            List<lq_limitcls> limitCls = null;
            StringBuilder lq_limitCls = new StringBuilder();
            lq_limitCls.Append(" select lqat_no,cls_no,is_cy   from lq_limitcls where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitCls.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(cls_no)) lq_limitCls.AppendFormat(" and cls_no='{0}' ", SqlEscape(cls_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitCls.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return limitCls;
            }

            limitCls = JsonHelp.DataTableChangeList<lq_limitcls>(dt);
            return limitCls;

        }

        /// <summary>
        /// 查询限定品牌
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="brand_no"></param>
        /// <returns></returns>
        public List<lq_limitbrand> SelectLimitBrandNew(string lqat_no, string brand_no)
        {
            // lq_limitbrand read with is_cy added, for SelectLq_new.
            List<lq_limitbrand> limitBrand = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,brand_no,is_cy   from lq_limitbrand where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(brand_no)) lq_limitBrand.AppendFormat(" and brand_no='{0}' ", SqlEscape(brand_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return limitBrand;
            }

            limitBrand = JsonHelp.DataTableChangeList<lq_limitbrand>(dt);
            return limitBrand;

        }

        /// <summary>
        /// 查询限定品牌名称
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="brand_name"></param>
        /// <returns></returns>
        public List<lq_limitbrandname> SelectLimitBrandNameNew(string lqat_no, string brand_name)
        {
            // Brand-name restrictions. The optional filter compares the item_brandname column, not
            // a brand number.
            List<lq_limitbrandname> result = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,item_brandname,is_cy   from lq_limitbrandname where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(brand_name)) lq_limitBrand.AppendFormat(" and item_brandname='{0}' ", SqlEscape(brand_name));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return result;
            }

            result = JsonHelp.DataTableChangeList<lq_limitbrandname>(dt);
            return result;

        }


        /// <summary>
        /// 查询限定季节
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="item_season"></param>
        /// <returns></returns>
        public List<lq_limitseason> SelectLimitSeasonNew(string lqat_no, string item_season)
        {
            // Season restrictions from lq_limitseason, filtered by lqat_no and optionally by
            // item_season.
            List<lq_limitseason> result = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,item_season,is_cy   from lq_limitseason where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_season)) lq_limitBrand.AppendFormat(" and item_season='{0}' ", SqlEscape(item_season));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return result;
            }

            result = JsonHelp.DataTableChangeList<lq_limitseason>(dt);
            return result;

        }


        /// <summary>
        /// 查询限定年份
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="item_year"></param>
        /// <returns></returns>
        public List<lq_limityear> SelectLimitYearNew(string lqat_no, string item_year)
        {
            // Year restrictions from lq_limityear. The year is compared as a quoted string, not as
            // a number.
            List<lq_limityear> result = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,item_year,is_cy   from lq_limityear where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(item_year)) lq_limitBrand.AppendFormat(" and item_year='{0}' ", SqlEscape(item_year));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return result;
            }

            result = JsonHelp.DataTableChangeList<lq_limityear>(dt);
            return result;

        }


        /// <summary>
        /// 查询限定供应商
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="sup_no"></param>
        /// <returns></returns>
        public List<lq_limitsup> SelectLimitSupNew(string lqat_no, string sup_no)
        {
            // Supplier restrictions from lq_limitsup, filtered by lqat_no and optionally by
            // sup_no.
            List<lq_limitsup> result = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,sup_no,is_cy   from lq_limitsup where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(sup_no)) lq_limitBrand.AppendFormat(" and sup_no='{0}' ", SqlEscape(sup_no));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return result;
            }

            result = JsonHelp.DataTableChangeList<lq_limitsup>(dt);
            return result;

        }


        /// <summary>
        /// 查询限定员工
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="zg_id"></param>
        /// <returns></returns>
        public List<lq_limitzg> SelectLimitZgNew(string lqat_no, string zg_id)
        {
            // Staff restrictions from lq_limitzg, filtered by lqat_no and optionally by zg_id.
            List<lq_limitzg> result = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,zg_id,is_cy   from lq_limitzg where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(zg_id)) lq_limitBrand.AppendFormat(" and zg_id='{0}' ", SqlEscape(zg_id));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return result;
            }

            result = JsonHelp.DataTableChangeList<lq_limitzg>(dt);
            return result;

        }


        /// <summary>
        /// 查询限定楼层
        /// </summary>
        /// <param name="lqat_no"></param>
        /// <param name="storey"></param>
        /// <returns></returns>
        public List<lq_limitstorey> SelectLimitStoreyNew(string lqat_no, string storey)
        {
            // Floor restrictions from lq_limitstorey. The storey argument is matched against the
            // storey_id column.
            List<lq_limitstorey> result = null;
            StringBuilder lq_limitBrand = new StringBuilder();
            lq_limitBrand.Append(" select lqat_no,storey_id,is_cy   from lq_limitstorey where 1=1 ");

            if (!string.IsNullOrWhiteSpace(lqat_no)) lq_limitBrand.AppendFormat(" and lqat_no='{0}' ", SqlEscape(lqat_no));
            if (!string.IsNullOrWhiteSpace(storey)) lq_limitBrand.AppendFormat(" and storey_id='{0}' ", SqlEscape(storey));

            DataTable dt = DbHelperSQL.QueryTable(lq_limitBrand.ToString());

            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                return result;
            }

            result = JsonHelp.DataTableChangeList<lq_limitstorey>(dt);
            return result;

        }

        /// <summary>
        /// 团购可兑换商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTgLq(TGGiftVerificationParam param)
        {
            // Lists the goods that a group-buy coupon activity can be exchanged for. This method
            // has no softid gate, so a null param throws NullReferenceException when param.lq_no
            // is read.
            Result res = new Result();

            res.bResult = false;

            StringBuilder tgLqInfo = new StringBuilder();
            tgLqInfo.Append(" select lqat_no,sort,tgsp_name,tgsp_qty,tgsp_price from vip_lqat_tginfo where 1=1 ");
            // The incoming lq_no is compared with the lqat_no column, so callers must pass the
            // activity number here. A blank value returns the rows of every activity.
            if (!string.IsNullOrWhiteSpace(param.lq_no)) tgLqInfo.AppendFormat(" and lqat_no='{0}' ", SqlEscape(param.lq_no));

            DataTable dt = DbHelperSQL.QueryTable(tgLqInfo.ToString());

            // No matching rows still counts as success, and the result carries PosGift_NoGifts in
            // the same way as the coupon lookups.
            if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
            {
                errorEr = ErrorCode.PosGift_NoGifts;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                res.bResult = true;
                res.errMsg = "查询成功,没有可使用礼券";
                return res;
            }

            List<tglq_item> list = JsonHelp.DataTableChangeList<tglq_item>(dt);
            errorEr = ErrorCode.Sucessed;
            res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            res.oResult = JsonHelp.ToString(list);
            res.bResult = true;
            res.errMsg = "查询成功";
            return res;
        }

        #endregion

        /// <summary>
        /// 查询会员会员积分
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetVipJf(GetVipJfParam param)
        {
            // Runs pr_get_vip_integral_local_output for a sale, and stops early if the procedure
            // does not exist. The card type is passed as a type_id that is first looked up from
            // pos_t_vip_type.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取积分失败";

            if (param == null || param.softid != -8)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // sysobjects is searched by name before the call, so an older database without the
            // procedure gets a clear upgrade message instead of a failed procedure call.
            if (!(DbHelperSQL.GetCount("sysobjects", " name = 'pr_get_vip_integral_local_output'") > 0))
            {
                res.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                // The code 1020 is written as a literal here rather than taken from ErrorCode.
                res.sErrCode = UtilityHandler.ToStringEx(1020);
                return res;
            }
            //查询
            string s_type_id = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(@" select [type_id] from pos_t_vip_type where wmb_type in('" + SqlEscape(param.vip_type) + "')"));
            // Just above, s_type_id is looked up with the wmb_type value from vip_type and then
            // passed as @card_type. When no type matches, the procedure still runs with whatever
            // ToStringEx makes of the empty lookup.
            SqlParameter[] ps ={
                                          new SqlParameter("@flow_no",SqlDbType.VarChar,16),
                                          new SqlParameter("@sell_way",SqlDbType.VarChar,1),
                                          new SqlParameter("@is_integral",SqlDbType.VarChar,1),
                                          new SqlParameter("@card_type",SqlDbType.VarChar,10),
                                          new SqlParameter("@vip_flag",SqlDbType.VarChar,3),
                                          new SqlParameter("@total_integral_return",SqlDbType.Decimal,14)
                                      };
            ps[0].Value = param.sheet_no;
            ps[1].Value = param.sell_way;
            ps[2].Value = param.is_integral;
            ps[3].Value = s_type_id;
            // vip_flag "1" is sent as "0|1", and any other value, including null, is sent as
            // "0|0".
            ps[4].Value = (param.vip_flag == "1") ? "0|1" : "0|0";
            // Marking the parameter as Output lets RunProcedureValue read @total_integral_return
            // back after the procedure runs.
            ps[5].Direction = ParameterDirection.Output;//总积分

            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取积分结果：exec pr_get_vip_integral_local_output " + param.sheet_no + "','" + param.sell_way + "','" + param.is_integral + "','" + s_type_id + "','" + param.vip_flag + "',@total_integral_return output");

            string strErr = string.Empty;
            // The procedure's name and the name of the output parameter to read are both passed.
            // The returned value is held in ss.
            int ss = DbHelperSQL.RunProcedureValue("pr_get_vip_integral_local_output", ps, "@total_integral_return", out strErr);
            // oResult is given the strErr text from the call, not the points total held in ss.
            res.oResult = strErr;


            // Success is reported whatever strErr holds once the procedure-exists check has
            // passed.
            res.bResult = true;
            res.errMsg = "获取完成";
            return res;

        }



    }
}
