/*
 * Handles point-of-sale member loyalty requests: it lists gifts that can be exchanged for points,
 * records a points exchange, pages through a member's sales flow, and works out how many points
 * may offset a payment. Each working method first checks the caller's softid. It then either runs
 * a stored procedure through DbHelperSQL or builds a query. The outcome goes into a Result whose
 * bResult, errMsg and serialized oResult tell the caller what happened. Any non-blank back-info
 * text from a procedure counts as failure and is passed on as errMsg. The gift-voucher members in
 * the last region only throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// The class has no fields, so calls share no state and need no particular order.
    /// </summary>
    public class BizQianTaiGift : IQianTaiGiftBLL
    {
        #region 积分兑换礼品


        /// <summary>
        /// 获取积分兑换礼品列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetExchangeLst(pos_giftParam param)
        {
            Result r = new Result();
            List<pos_giftResult> pList = new List<pos_giftResult>();
            // bResult starts false, so the early return below reports failure without setting it
            // again.
            r.bResult = false;
            StringBuilder strSql = new StringBuilder();

            // Only softid -2 is accepted. A null softid becomes -1 and is rejected like any other
            // value. A null param is rejected before any of its fields are read.
            if (param == null || (param.softid ?? -1) != -2)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            // The sizes 10 and 20 are the VarChar lengths sent to pr_vippos_IntergralItem for the
            // branch and item numbers.
            SqlParameter[] sqlParams = new SqlParameter[]
                {
                    new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                    new SqlParameter("@item_no", SqlDbType.VarChar,20)
                };
            sqlParams[0].Value = param.branch_no;
            sqlParams[1].Value = param.item_no;

            string v_BackInfo = String.Empty;
            // RunProcedure fills v_BackInfo alongside the DataSet. The branch below treats any
            // non-blank text there as the procedure's own error message.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntergralItem", sqlParams, "table1", out v_BackInfo);
            if (string.IsNullOrWhiteSpace(v_BackInfo))
            {
                // A null or table-less DataSet is not treated as an error. The list stays empty
                // and is still returned with bResult true.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];

                    foreach (DataRow row in dt.Rows)
                    {
                        pList.Add(DataRowToModel(row));
                    }
                }
                // The list is serialized through the ToString extension, so callers receive text
                // in oResult rather than objects.
                r.oResult = pList.ToString<List<pos_giftResult>>();
                r.bResult = true;
                r.errMsg = "获取完成";
            }
            else
            {
                r.bResult = false;
                r.errMsg = v_BackInfo;
            }

            return r;
        }


        /// <summary>
        /// Maps one row of the gift procedure's first table onto a pos_giftResult by column name.
        /// softid is always set to -2, the only value GetExchangeLst accepts. A null row yields a
        /// model with default field values.
        /// </summary>
        private pos_giftResult DataRowToModel(DataRow row)
        {
            pos_giftResult model = new pos_giftResult();
            if (row != null)
            {
                model.softid = -2;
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
        /// 积分兑换礼品生成缴款单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SaveScoreExchange(posGiftParam param, string key)
        {
            Result r = new Result();

            // This is the same softid rule as GetExchangeLst: null param, null softid or any value
            // other than -2 ends the call with the error message.
            if (param == null || (param.softid ?? -1) != -2)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            // Slot order matters: each index assigned below must match the parameter declared at
            // that position, so inserting a parameter means renumbering the assignments too.
            SqlParameter[] sqlParams = new SqlParameter[]
                {
                    new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                    new SqlParameter("@sUser", SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@vip_no", SqlDbType.VarChar,50),
                    new SqlParameter("@vipIntegral",SqlDbType.Decimal,14),
                    new SqlParameter("@consAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@sMemo",SqlDbType.VarChar,200)
                };
            sqlParams[0].Value = param.branch_no;
            sqlParams[1].Value = param.oper_id;
            sqlParams[2].Value = param.sheet_no;
            sqlParams[3].Value = param.vip_no;
            sqlParams[4].Value = param.vip_integral;
            sqlParams[5].Value = param.cons_amt;
            sqlParams[6].Value = param.m_memo;
            string v_BackInfo = string.Empty;
            // The procedure is expected to return the generated sheet number in the first cell of
            // its first table.
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", sqlParams, "table1", out v_BackInfo);

            string sheet_no = string.Empty;

            if (string.IsNullOrWhiteSpace(v_BackInfo))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];

                    // Only the first column of the first row is read; any other rows or columns
                    // are ignored.
                    sheet_no = dt.Rows[0][0].ToStringEx();


                }

                // When no table came back, oResult is the empty string, yet bResult is still true.
                r.oResult = sheet_no;
                r.bResult = true;
                r.errMsg = "积分兑换完成";
            }
            else
            {
                r.bResult = false;
                r.errMsg = v_BackInfo;
            }

            return r;
        }


        /// <summary>
        /// 会员积分流水查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectVipSaleFlow(vipSaleFlowParam param)
        {
            Result r = new Result();

            if (param == null || (param.softid ?? -1) != -2)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }
            // Unlike the other methods, this one builds its query as text and runs it directly
            // instead of calling a stored procedure.
            StringBuilder strSql = new StringBuilder();


            // Pages are numbered from 1 with a fixed size of 20; for example pageIndex 3 selects
            // rows 41 to 60 ordered by oper_date, then by flow number and line number.
            strSql.Append(" select * from ( ");
            strSql.Append("Select ROW_NUMBER() Over(order by a.oper_date, a.flow_no, a.flow_id) as rowNum, a.flow_id,a.flow_no,a.branch_no,a.source_price,a.sale_price,a.cost_price, ");
            // sale_zr is the discount amount. For quantity 2, source price 10 and sale price 8,
            // sell_way 'a' gives 2*(10-8)=4. sell_way 'c' drops the sale price and gives 2*10=20.
            strSql.Append("a.sale_qnty * (a.source_price - case a.sell_way when 'c' then 0 else 1 end * a.sale_price) as sale_zr,a.oper_id,a.sell_way,a.sale_man,");
            // Quantity is negated only for sell_way 'b', so a line with quantity 3 and way 'b' is
            // reported as -3.
            strSql.Append("case a.sell_way when 'b' then -1 else 1 end * a.sale_qnty as sale_qnty,a.counter_no,a.oper_date,a.other1 as sale_other1,");
            // Money counts positive for 'a', negative for 'b' and zero for any other sell_way. A
            // 'b' line of 50 therefore shows -50.
            strSql.Append("case a.sell_way when 'a' then 1  when 'b' then -1 else 0 end * a.sale_money as sale_money, a.approve_flag, a.special_type,");
            strSql.Append("a.jh,a.work_group,a.vip_no,b.card_id,b.card_type,b.vip_name,c.item_subno,c.item_name,c.item_subname,c.item_barcode,");
            strSql.Append(" c.item_abc,c.item_valid_day,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_price  ");
            strSql.Append(" from view_item_info c, pos_t_saleflow a , pos_t_vip_info b ");
            // The card number goes into the query as a literal with each single quote doubled, so
            // O'1 becomes 'O''1'. A null vip_no is matched as an empty card id.
            strSql.AppendFormat(" where a.vip_no='{0}' and  a.vip_no = b.card_id and a.item_no = c.item_no ", (param.vip_no ?? string.Empty).Replace("'", "''")); //会员卡号
            // With pageIndex 0 the range is -19 to 0. That matches no rows, because ROW_NUMBER
            // starts at 1.
            strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, (param.pageIndex * 20));//分页参数

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // Columns are mapped onto vipSaleFlowResult by the DataTableChangeList extension. An
            // empty page still returns bResult true with an empty serialized list.
            List<vipSaleFlowResult> lst = dt.DataTableChangeList<vipSaleFlowResult>();
            r.oResult = lst.ToString<List<vipSaleFlowResult>>();
            r.bResult = true;
            r.errMsg = "查询成功";

            return r;
        }

        /// <summary>
        /// 会员积分抵现查询&计算
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result VipIntegralUse(posGiftParam param)
        {
            Result r = new Result();
            // This method accepts only softid -5, unlike the -2 checked by the other methods in
            // this class.
            if (param == null || param.softid != -5)
            {
                r.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return r;
            }

            // The branch number and card type select the offset scheme. The member's points, the
            // sale amount and the amount still to pay are what the procedure calculates from.
            SqlParameter[] sqlParams = new SqlParameter[]
                {
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                    new SqlParameter("@card_type", SqlDbType.VarChar,2),
                    new SqlParameter("@integral",SqlDbType.Decimal,14),
                    new SqlParameter("@sale_amt",SqlDbType.Decimal,14),
                    new SqlParameter("@needpay_amt",SqlDbType.Decimal,14)
                };
            sqlParams[0].Value = param.branch_no;
            sqlParams[1].Value = param.card_type;
            sqlParams[2].Value = param.vip_integral;
            sqlParams[3].Value = param.sale_amt;
            sqlParams[4].Value = param.needpay_amt;

            string v_BackInfo = string.Empty;
            string p_integral = string.Empty;
            // Both results keep these initial values, empty text and zero, when the procedure
            // returns no table.
            decimal p_payamt = 0;
            DataSet ds = DbHelperSQL.RunProcedure("pr_vip_get_integralpay", sqlParams, "table1", out v_BackInfo);


            if (string.IsNullOrWhiteSpace(v_BackInfo))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // Column 0 is read twice: as text for the points figure and as an integer
                    // status. Values -1 to -4 are failure codes; any other value is used as the
                    // points result.
                    p_integral = dt.Rows[0][0].ToStringEx();
                    p_payamt = dt.Rows[0][1].ToDecimalEx();
                    int result = dt.Rows[0][0].ToIntEx();
                    // Each failure code sets a message and puts the numeric value of an ErrorCode
                    // member into sErrCode, then returns at once. -1 means no offset scheme is set
                    // up, -2 too few points, -3 a scheme whose minimum unit is 0, and -4 fewer
                    // than the minimum points to use.
                    switch (result)
                    {
                        case -4:
                            r.bResult = false;
                            r.errMsg = "未满足最少使用积分！";
                            ErrorCode errorCode1 = ErrorCode.j1019;
                            r.sErrCode = ((int)errorCode1).ToStringEx();
                            return r;
                        case -3:
                            r.bResult = false;
                            r.errMsg = "积分抵现方案最小积分单位为0，请检查设置！";
                            ErrorCode errorCode2 = ErrorCode.j1018;
                            r.sErrCode = ((int)errorCode2).ToStringEx();
                            return r;
                        case -2:
                            r.bResult = false;
                            r.errMsg = "积分不够，无法抵现！";
                            ErrorCode errorCode3 = ErrorCode.j1017;
                            r.sErrCode = ((int)errorCode3).ToStringEx();
                            return r;
                        case -1:
                            r.bResult = false;
                            r.errMsg = "无可用积分抵现方案，请到后台【金卡】-【积分抵现规则设置】设置方案！";
                            ErrorCode errorCode4 = ErrorCode.j1016;
                            r.sErrCode = ((int)errorCode4).ToStringEx();
                            return r;
                    }
                }

                // For example, a first row of 500 and 5.00 yields ret_integral 500 and ret_payamt
                // 5.00, which are serialized into oResult.
                VipIntegralUse result_ = new VipIntegralUse();
                result_.ret_integral = p_integral.ToDecimalEx();
                result_.ret_payamt = p_payamt;
                r.oResult = result_.ToString<VipIntegralUse>();
                r.bResult = true;
                r.errMsg = "会员积分抵现查询计算完成";
            }
            else
            {
                r.bResult = false;
                r.errMsg = v_BackInfo;
            }

            return r;
        }

        #endregion


        #region 接口中已废弃方法，无需实现
        /// <summary>
        /// 团购礼券销售接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result TgLqSale(TGGiftVerificationParam param)
        {
            // Every member in this region only throws, so a caller gets NotImplementedException
            // instead of a Result.
            throw new NotImplementedException();
        }


        /// <summary>
        /// 礼券发行接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result LqSale(GiftVerificationParam param)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// 礼券消券接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result LqUseVerify(GiftUseVerifyParam param)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Code compiled against this member gets a warning pointing to SelectLq_new, which in this
        /// class also only throws.
        /// </summary>
        [Obsolete("此接口已过时,请查看升级接口【SelectLq_new】")]
        /// <summary>
        /// 礼券查询接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLq(SelectGiftParam param)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// 礼券查询接口-查询所有参与活动的礼券
        /// </summary>
        /// <param name="param">传gift_type=23就能查询所有参与活动的礼券</param>
        /// <returns></returns>
        public override Result SelectLqatInfo(SelectGiftTypeParam param)
        {
            // Whatever gift_type the caller passes, no query runs; the call throws before reading
            // param.
            throw new NotImplementedException();
        }


        /// <summary>
        /// 礼券查询接口升级
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectLq_new(SelectGiftParam param)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// 优惠券查询接口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetVipJf(GetVipJfParam param)
        {
            // The parameter is never read; the call throws as soon as it is entered.
            throw new NotImplementedException();
        }


        /// <summary>
        /// 3.6.7	两个团购礼券通用的券查询
        /// 此接口预留备用，未做开发！！
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectTgLq(TGGiftVerificationParam param)
        {
            // This shares its parameter type with TgLqSale, and like it does nothing except throw.
            throw new NotImplementedException();
        }

        #endregion

    }

}
