/*
 * Serves a point-of-sale points and gift feature through four operations: listing items that can
 * be exchanged, saving a points exchange, paging a member's sales flow, and working out how much
 * cash a member's points can cover. Every public method first checks that the parameter object is
 * present and its softid equals -3, and otherwise returns a failed Result at once. Three methods
 * call stored procedures through DbHelperSQL.RunProcedure and treat an empty out error message as
 * success. The sales-flow query instead builds SQL text and pages the rows in memory. Successful
 * results are placed in oResult, as JSON except in SaveScoreExchange, which returns one raw cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 千泰先兑
    /// </summary>
    public class BizQianTaiGift : IQianTaiGiftBLL
    {
        #region 获取兑换记录列表 + override Result GetExchangeLst(pos_giftParam param)
        /// <summary>
        /// Runs the item procedure for one branch and item number, maps each returned row through
        /// DataRowToModel, and returns the list serialized to JSON.
        /// </summary>
        public override Result GetExchangeLst(pos_giftParam param)
        {
            Result result = new Result();
            List<pos_giftResult> lBizresult = new List<pos_giftResult>();
            // Failure is the starting state, so the early return for bad input reports bResult
            // false with only an error message.
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // Parameter order matters: the values below are assigned by index, so adding or
            // reordering entries here means changing those index assignments too.
            SqlParameter[] parameters = {
                                            new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                                            new SqlParameter("@item_no",SqlDbType.VarChar,20)
                                        };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.item_no;
            string errMsg = string.Empty;

            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_vippos_IntergralItem", parameters, "table1", out errMsg);
            // Success depends only on the procedure's error message, so a call that returns no
            // tables still succeeds with an empty list.
            if (string.IsNullOrWhiteSpace(errMsg))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    foreach (DataRow dr in dt.Rows)
                    {
                        lBizresult.Add(DataRowToModel(dr));
                    }
                }

                result.oResult = JsonHelp.ToString(lBizresult);
                result.bResult = true;
                result.errMsg = "获取完成";
            }
            else
            {
                result.bResult = false;
                result.errMsg = errMsg;
            }
            return result;
        }

        /// <summary>
        /// Copies the procedure's named columns onto the result model; a null row yields a model
        /// with every field left at its default, including softid.
        /// </summary>
        private pos_giftResult DataRowToModel(DataRow row)
        {
            var model = new pos_giftResult();
            if (row != null)
            {
                // softid is not read from the row; it is stamped with the same value the caller's
                // parameter had to carry.
                model.softid = -3;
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
        #endregion

        #region 保存兑换记录 + override Result SaveScoreExchange(posGiftParam param, string key)
        /// <summary>
        /// Sends one exchange (branch, operator, sheet, member, points and consumption amount,
        /// memo) to the add/deduct procedure and returns the first cell of its first row as a plain
        /// string, not JSON.
        /// </summary>
        public override Result SaveScoreExchange(posGiftParam param, string key)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            SqlParameter[] parameters = {
                                            new SqlParameter("@branchNo",SqlDbType.VarChar,10),
                                            new SqlParameter("@sUser",SqlDbType.VarChar,20),
                                            new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                            new SqlParameter("@vip_no",SqlDbType.VarChar,50),
                                            new SqlParameter("@vipIntegral",SqlDbType.Decimal,14),
                                            new SqlParameter("@consAmt",SqlDbType.Decimal,14),
                                            new SqlParameter("@sMemo",SqlDbType.VarChar,200)
                                        };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.oper_id;
            parameters[2].Value = param.sheet_no;
            parameters[3].Value = param.vip_no;
            parameters[4].Value = param.vip_integral;
            parameters[5].Value = param.cons_amt;
            parameters[6].Value = param.m_memo;
            string errMsg = string.Empty;
            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_vippos_IntegralAddDec", parameters, "table1",out errMsg);
            string sResult = string.Empty;
            // As in GetExchangeLst, an empty error message is success; if no table comes back,
            // oResult is an empty string but bResult is still true.
            if (string.IsNullOrWhiteSpace(errMsg))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // Only the first column of the first row is used; any other columns or rows
                    // the procedure returns are ignored.
                    sResult = dt.Rows[0][0].ToStringEx();
                }

                result.oResult = sResult;
                result.bResult = true;
                result.errMsg = "积分兑换完成";
            }
            else
            {
                result.bResult = false;
                result.errMsg = errMsg;
            }
            return result;
        }
        #endregion

        #region 获取会员销售流水 + override Result SelectVipSaleFlow(vipSaleFlowParam param)
        /// <summary>
        /// Returns one page of 30 sales-flow lines for a member, joined with item and member data;
        /// pages are numbered from 1.
        /// </summary>
        public override Result SelectVipSaleFlow(vipSaleFlowParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // The query fetches every row up to the end of the requested page. For pageIndex 2 it
            // asks for the top 60 rows, and the slice below keeps rows 31 to 60.
            strSql.AppendFormat(" Select top {0} a.flow_id,a.flow_no,a.branch_no,a.source_price,a.sale_price,a.cost_price,a.sell_way, a.oper_id, ", param.pageIndex * 30);
            // sale_zr is quantity times the gap between source and sale price, except when
            // sell_way is 'c', where the sale price is multiplied by 0. For example, quantity 2,
            // source price 10 and sale price 8 give 4 for 'a', but 20 for 'c'.
            strSql.Append(" a.sale_qnty * (a.source_price - case a.sell_way when 'c' then 0 else 1 end * a.sale_price) as sale_zr,a.sale_man,");
            // Returned lines (sell_way 'b') get a negative quantity so that totals net out.
            strSql.Append("case a.sell_way when 'b' then -1 else 1 end * a.sale_qnty as sale_qnty,a.counter_no,a.oper_date,a.other1 as sale_other1,");
            // sale_money keeps its sign for 'a', is negated for 'b' and becomes 0 for any other
            // sell_way.
            strSql.Append(" case a.sell_way when 'a' then 1  when 'b' then -1 else 0 end * a.sale_money as sale_money, a.approve_flag, a.special_type,");
            strSql.Append("a.jh,a.work_group,a.vip_no,b.card_id,b.card_type,b.vip_name,c.item_subno,c.item_name,c.item_subname,c.item_barcode,");
            strSql.Append("c.item_abc,c.item_valid_day,c.item_clsno,c.item_brand,c.item_brandname,c.item_unit_no,c.item_size,c.item_price  ");
            strSql.Append("from view_item_info c, pos_t_saleflow a , pos_t_vip_info b ");
            // The member number is placed directly in the SQL text with single quotes doubled so
            // it stays inside the literal, and a null number becomes an empty string.
            strSql.AppendFormat("Where  a.vip_no='{0}'  and  a.vip_no = b.card_id and a.item_no = c.item_no", (param.vip_no ?? string.Empty).Replace("'", "''"));
            DataTable table = MILELOR.DBUtility.DbHelperSQL.QueryTable(strSql.ToString());
            DataTable resultTable = null;
            if (table != null && table.Rows != null && table.Rows.Count > 0)
            {
                // The page is built only if rows exist beyond the previous pages. With 45 rows,
                // page 2 holds rows 31 to 45. With exactly 30 rows, page 2 leaves resultTable
                // null.
                if (table.Rows.Count > (param.pageIndex - 1) * 30)
                {
                    var query = from o in table.Rows.Cast<System.Data.DataRow>()
                                select o;
                    System.Data.DataRow[] drs = query.Skip((param.pageIndex - 1) * 30).Take(30).ToArray();
                    resultTable = drs.CopyToDataTable();
                }
             }
            // When no page was built, a null table is passed on here, and the call still ends with
            // bResult true.
            var lBizresult = JsonHelp.DataTableChangeList<vipSaleFlowResult>(resultTable);

            result.oResult = JsonHelp.ToString(lBizresult);
            result.bResult = true;
            result.errMsg = "查询成功";
            return result;
        }
        #endregion

        #region 会员积分抵现 + override Result VipIntegralUse(posGiftParam param)
        /// <summary>
        /// Asks the points-to-cash procedure how many points can be used and what amount they
        /// cover, given the branch, card type, available points, sale amount and amount due.
        /// </summary>
        public override Result VipIntegralUse(posGiftParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            SqlParameter[] parameters = {
                                            new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                            new SqlParameter("@card_type",SqlDbType.VarChar,2),
                                            new SqlParameter("@integral",SqlDbType.Decimal,14),
                                            new SqlParameter("@sale_amt",SqlDbType.Decimal,14),
                                            new SqlParameter("@needpay_amt",SqlDbType.Decimal,14)
                                        };
            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.card_type;
            parameters[2].Value = param.vip_integral;
            parameters[3].Value = param.sale_amt;
            parameters[4].Value = param.needpay_amt;
            string errMsg = string.Empty;
            // The procedure's first column carries either a negative status code or the usable
            // points, and the second column carries the cash amount.
            DataSet ds = MILELOR.DBUtility.DbHelperSQL.RunProcedure("pr_vip_get_integralpay", parameters, "table1",out errMsg);
            string sResult = string.Empty;
            decimal payamt = 0;
            if (string.IsNullOrWhiteSpace(errMsg))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    sResult = dt.Rows[0][0].ToStringEx();
                    payamt = dt.Rows[0][1].ToDecimalEx();
                    // The same first cell is read twice: as text for the normal points result and
                    // as an integer to test for the status codes below.
                    int ncode = dt.Rows[0][0].ToIntEx();
                    // Codes -1 to -4 each return a failure with their own message and ErrorCode
                    // number in sErrCode. Any other value, including 0, falls through as a normal
                    // result.
                    switch (ncode)
                    {
                        case -4:
                            result.bResult = false;
                            result.errMsg = "未满足最少使用积分！";
                            ErrorCode errcode = ErrorCode.E1019_;
                            result.sErrCode = ((int)errcode).ToStringEx();
                            return result;
                        case -3:
                            result.bResult = false;
                            result.errMsg = "积分抵现方案最小积分单位为0，请检查设置！";
                            errcode = ErrorCode.E1018_;
                            result.sErrCode = ((int)errcode).ToStringEx();
                            return result;
                        case -2:
                            result.bResult = false;
                            result.errMsg = "积分不够，无法抵现！";
                            errcode = ErrorCode.E1017_;
                            result.sErrCode = ((int)errcode).ToStringEx();
                            return result;
                        case -1:
                            result.bResult = false;
                            result.errMsg = "无可用积分抵现方案，请到后台【金卡】-【积分抵现规则设置】设置方案！";
                            errcode = ErrorCode.E1016_;
                            result.sErrCode = ((int)errcode).ToStringEx();
                            return result;
                    }
                }

                // ret_integral comes from the first cell's text and ret_payamt from the second
                // cell; both keep their initial values when no table was returned.
                Model.VipIntegralUse integlaluse = new Model.VipIntegralUse();
                integlaluse.ret_integral = sResult.ToDecimalEx();
                integlaluse.ret_payamt = payamt;
                result.oResult = JsonHelp.ToString(integlaluse);
                result.bResult = true;
                result.errMsg = "会员积分抵现查询计算完成";
            }
            else
            {
                // A procedure error message is passed back unchanged, and no sErrCode is set on
                // this path.
                result.bResult = false;
                result.errMsg = errMsg;
            }
            return result;
        }
        #endregion
    }
}
