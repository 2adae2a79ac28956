/*
 * Serves the mobile layer's sales and price queries against the store database. Each public query
 * checks that softid is -31, builds SQL text or procedure parameters from the request, runs it
 * through DbHelperSQL, and packs the rows as JSON into a Result object. Quoted request values are
 * passed through EscapeSql before being placed into SQL text. The sales-summary report runs one
 * query four times, changing the request's date bounds between runs. The errorEr field is shared
 * by the methods but is set and read within a single call.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 商品管理
    /// </summary>
    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Holds the last error code chosen by a query; it is set just before being turned into the
        /// numeric string in sErrCode.
        /// </summary>
        private ErrorCode errorEr;

        #region 前台销售
        /// <summary>
        /// 前台销售
        /// </summary>
        public override Result SelectSale(biUpdata model)
        {
            // Looks up the price and spec type of one item for front-of-store sale. On success it
            // returns the request model itself, with sale_prc and spec_type filled in, as JSON.
            Result result = new Result();
            SqlParameter[] parameters = null;

                // Any softid other than -31 stops here with bResult still false.
                if (model.softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Stays null when no member number is given or the member lookup finds nothing;
                // both cases are then priced as a non-member.
                pos_t_vip_info p_vip_info = null;
                if (!string.IsNullOrWhiteSpace(model.vipno))
                {
                    BizHuiYuan hy = new BizHuiYuan();
                    p_vip_info = hy.GetVipInfo(model.branchNo,model.vipno);
                }

                string branch_no = model.branchNo;
                // The item must exist and have a non-null item_subno before the procedure is
                // called; otherwise the call fails with the item ID in the message.
                bi_t_item_infoResult goods = new BizGoods().GetInfo(model.item_id);
                if (goods == null || goods.item_subno == null)
                {
                    result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                    return result;
                }

                // The order of these parameters matches the positional argument list written into
                // sb below for the log.
                parameters = new SqlParameter[]{
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@item_no", SqlDbType.VarChar,13),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@card_type", SqlDbType.VarChar,2),
                        new SqlParameter("@vip_integral", SqlDbType.Decimal,14),
                        new SqlParameter("@vip_way", SqlDbType.VarChar,2),
                        new SqlParameter("@vip_discount", SqlDbType.Decimal,14),
                        new SqlParameter("@sale_qty", SqlDbType.Decimal,24),
                        new SqlParameter("@old_qty", SqlDbType.Decimal,24),
                        new SqlParameter("@pk_prc", SqlDbType.Decimal,24),
                        new SqlParameter("@nospec", SqlDbType.VarChar,10)
                                                            };
                parameters[0].Value = branch_no;
                parameters[1].Value = model.item_id;
                parameters[2].Value = model.vipno;
                // A non-member sends an empty card type, an empty sale way and a discount of 1;
                // the same three choices are repeated in the logged text.
                parameters[3].Value = (string.IsNullOrWhiteSpace(model.vipno) || p_vip_info == null) ? "" : p_vip_info.card_type;
                parameters[4].Value = 0;

                parameters[5].Value = (string.IsNullOrWhiteSpace(model.vipno) || p_vip_info == null) ? "" : p_vip_info.sale_way;
                parameters[6].Value = (string.IsNullOrWhiteSpace(model.vipno) || p_vip_info == null) ? 1 : p_vip_info.discount;

                parameters[7].Value = 1; //数量暂时给1  购物车结算一起写进去
                parameters[8].Value = 0; //old_qty
                parameters[9].Value = 0; //商品出售价格
                //没有规格的商品 规格编号传"0000000000"
                parameters[10].Value = "0000000000";

                // This text is only written to the debug log; the procedure itself runs with the
                // parameter array.
                StringBuilder sb = new StringBuilder();
                sb.Append("exec pr_getspec_new ");
                sb.AppendFormat("'{0}','{1}','{2}','{3}',", branch_no, model.item_id, model.vipno,
                               (string.IsNullOrWhiteSpace(model.vipno) || p_vip_info == null) ? "" : p_vip_info.card_type);

                sb.AppendFormat("{0},'{1}',{2},",
                               0,
                               (string.IsNullOrWhiteSpace(model.vipno) || p_vip_info == null) ? "" : p_vip_info.sale_way,
                               (string.IsNullOrWhiteSpace(model.vipno) || p_vip_info == null) ? 1 : p_vip_info.discount);

                sb.AppendFormat("{0},{1},{2},'{3}'",
                               1, 0, 0,
                               "0000000000");

                MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售价格查询 参数 item_id " + goods.item_no + ", 过程：" + UtilityHandler.ToStringEx(sb));
                DataSet ds2 = DbHelperSQL.RunProcedure("pr_getspec_new", parameters, "table1");
                // When no data set or table comes back, this block is skipped and the call still
                // reports success with sale_prc and spec_type unchanged from the request.
                if (ds2 != null && ds2.Tables != null && ds2.Tables.Count > 0)
                {
                    DataTable dt = ds2.Tables[0];
                    // Column 0 is read as the sale price and column 3 as the spec type. No row or
                    // a price that is not a number answers as a failed price lookup.
                    decimal salePrc;
                    if (dt.Rows.Count == 0 || !decimal.TryParse(UtilityHandler.ToStringEx(dt.Rows[0][0]), out salePrc))
                    {
                        result.errMsg = "前台销售 商品ID:" + model.item_id + " 价格查询失败!";
                        return result;
                    }
                    // The model is changed in place, so the caller's object also carries the new
                    // price and spec type.
                    model.sale_prc = salePrc;
                    model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][3]);
                }

                MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id + "; detail.real_prc =" + model.sale_prc + "; detail.spec_type =" + model.spec_type);

                result.oResult = JsonHelp.ToString<biUpdata>(model);

                result.errMsg = "查询成功！";
                result.bResult = true;

            return result;
        }
        #endregion

        /// <summary>
        /// 批发获取商品生产日期
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectPfItemDate(PfItemDateParam param)
        {
            // Finds the earliest future expiry date recorded for an item and returns that date
            // moved back by the item's valid_day count.
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;
            if (param == null
                || param.softid != -31 //企业ID不正确
                )
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #region 1
            string valid_day = string.Empty;
            StringBuilder sb = new StringBuilder();
            // TOP 1 with ORDER BY valid_date ascending picks the nearest expiry still after the
            // current time, so the loop below sees at most one row.
            sb.Append("SELECT top 1 valid_day,valid_date ");
            sb.Append(" FROM bi_t_item_info a left join ic_t_fifo_in b on a.item_no=b.item_no  ");
            sb.AppendFormat(" WHERE a.item_no='{0}'  and valid_date is not null and valid_date>getdate() ", EscapeSql(param.item_id));
            sb.Append(" order by valid_date ");
            MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), string.Format("批发获取商品生产日期 参数sql： {0}", sb.ToString()));
            dts = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb.ToString());
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                foreach (DataRow ds in dts.Rows)
                {
                    if (ds["valid_date"] != null && UtilityHandler.ToStringEx(ds["valid_date"]) != "")
                    {
                        // DateTime.Parse throws if the stored value cannot be read as a date, and
                        // nothing here catches it.
                        DateTime validdate = DateTime.Parse(UtilityHandler.ToStringEx(ds["valid_date"]));
                        int validday = UtilityHandler.ToIntEx(ds["valid_day"]);
                        // Example: with valid_day 30 the result is 30 days before valid_date. A
                        // valid_day of zero or less leaves oResult null while the call still
                        // reports success.
                        if (validday > 0)
                        {
                            validdate = validdate.AddDays(-validday);
                            result.oResult = validdate;
                        }
                    }
                }
                result.errMsg = "查询成功！";
            }
            else
            {
                // No matching row is not a failure: bResult becomes true and sErrCode carries
                // NO_DATA.
                errorEr = ErrorCode.NO_DATA;//无数据
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
            #endregion
        }

        /// <summary>
        /// 查询客户、供应商或分店的商品价格
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCustPrice(biCustUpdataParam param)
        {
            // Reads price rows for one customer, supplier or branch, optionally limited to a list
            // of item numbers.
            Result result = new Result();
            DataTable dts = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string itemWhere = string.Empty;
            // Builds an IN list; for items A and B this gives ('A','B'). A null or empty list
            // leaves itemWhere empty and no item filter is added.
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (string itemNo in param.itemList)
                {
                    itemWhere = itemWhere + "'" + EscapeSql(itemNo) + "',";
                }
                itemWhere = "(" + itemWhere.TrimEnd(',') + ")";
            }

            StringBuilder sb = new StringBuilder();
            // query_type "1" reads customer prices, "2" reads supplier prices, and any other
            // value, including null, reads branch prices.
            if (param.query_type == "1")
            {
                //客户价格
                sb.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price from bi_t_cust_price ");
                sb.AppendFormat(" where cust_id='{0}'", EscapeSql(param.cust_no));
                if (!string.IsNullOrWhiteSpace(itemWhere))
                {
                    sb.AppendFormat(" and  item_no in{0}", itemWhere);
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), " 查询客户价格表 参数sql： " + sb.ToString());
            }
            else if (param.query_type == "2")
            {
                //采购价格
                sb.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price from bi_t_sup_item ");
                sb.AppendFormat(" where sup_id='{0}'", EscapeSql(param.cust_no));
                if (!string.IsNullOrWhiteSpace(itemWhere))
                {
                    sb.AppendFormat(" and  item_no in{0}", itemWhere);
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), " 查询采购 参数sql： " + sb.ToString());
            }
            else
            {
                //连锁配送价格
                sb.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price  from bi_t_branch_item ");
                sb.AppendFormat(" where branch_no='{0}'", EscapeSql(param.cust_no));
                if (!string.IsNullOrWhiteSpace(itemWhere))
                {
                    sb.AppendFormat(" and  item_no in{0}", itemWhere);
                }
                MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), " 查询连锁配送 参数sql： " + sb.ToString());
            }

            dts = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb.ToString());
            // As in the expiry query, no rows gives bResult true with NO_DATA in sErrCode.
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString<List<biCustPrice>>(DataRowToCustPrice(dts));
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NO_DATA;//无数据
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 数据表转换为商品价格列表
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            // Turns each row into one biCustPrice in row order; the table must have the columns
            // cust_id, item_no, bottom_price, top_price, last_price and price.
            List<biCustPrice> priceList = new List<biCustPrice>();
            biCustPrice price = null;
            foreach (DataRow dr in dts.Rows)
            {
                price = new biCustPrice();
                price.cust_no = UtilityHandler.ToStringEx(dr["cust_id"]);
                price.item_id = UtilityHandler.ToStringEx(dr["item_no"]);
                price.bottom_price = UtilityHandler.ToDecimalEx(dr["bottom_price"]);
                price.top_price = UtilityHandler.ToDecimalEx(dr["top_price"]);
                price.last_price = UtilityHandler.ToDecimalEx(dr["last_price"]);
                price.price = UtilityHandler.ToDecimalEx(dr["price"]);
                priceList.Add(price);
            }
            return priceList;
        }

        /// <summary>
        /// 前台销售汇总-按商品汇总（当天、3天、7天、30天）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {
            // Sums sales quantity and amount for today and for windows starting 3, 7 and 30 days
            // back, each ending at the close of today.
            Result result = new Result();
            result.bResult = false;
            if (param == null
                || param.softid != -31 //企业ID不正确
                )
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder sbSelect = new StringBuilder();
            // The inner query groups by the first two characters of branch_no, the date and the
            // item, so page_count counts those groups rather than raw rows.
            sbSelect.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
            sbSelect.Append("select ROW_NUMBER() Over(order by a.oper_date,a.item_no ) as rowNum,");
            sbSelect.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amount) as sale_amt ");
            // The SQL text ends with an open WHERE, so DateWhere's condition must be placed right
            // after it, and the filters starting with " and" must follow it.
            sbSelect.Append("FROM pos_t_daysum_item a  where  ");

            StringBuilder sbWhere = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch_no longer than two characters must match exactly; a two-character one
                // matches on the leading two characters, either directly when branch_type is "1"
                // or through fn_branch_area otherwise. Rows with branch '*' also match in the
                // first two cases.
                if (param.branch_no.Length > 2)
                {
                    sbWhere.AppendFormat(" and  a.branch_no in('{0}','*')", EscapeSql(param.branch_no));
                }
                else if (param.branch_type == "1")
                {
                    sbWhere.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", EscapeSql(param.branch_no));
                }
                else
                {
                    sbWhere.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", EscapeSql(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                sbWhere.AppendFormat(" and a.item_no in('{0}')", EscapeSql(param.sech_key));
            }
            // Closes the inner query and its alias, so whereSql must always come last in the
            // assembled statement.
            sbWhere.Append(" GROUP by left(a.branch_no,2), a.oper_date, a.item_no )aa");

            QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> sumResult = new QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();
            string selectSql = UtilityHandler.ToStringEx(sbSelect);
            string whereSql = UtilityHandler.ToStringEx(sbWhere);

            //当天
            param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            // endDate is set only here; the later windows reuse it because the same param object
            // is changed between queries.
            param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            DataTable dtDay1 = MILELOR.DBUtility.DbHelperSQL.QueryTable(selectSql + DateWhere(param) + whereSql);
            if (dtDay1 != null && dtDay1.Rows != null && dtDay1.Rows.Count > 0)
            {
                // Only the first row of each result is taken; a window whose query returns no rows
                // leaves its field unset.
                sumResult.qianTaiSel1 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtDay1)[0];
            }

            //3天
            param.beginDate = DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            // The 3-day window starts at midnight three days ago, so it covers today plus the
            // three days before it; the 7- and 30-day windows are built the same way.
            string sql3 = selectSql + DateWhere(param) + whereSql;
            MILELOR.Utility.Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售汇总-按商品销售汇总3天:" + sql3);
            DataTable dtDay3 = MILELOR.DBUtility.DbHelperSQL.QueryTable(sql3);
            if (dtDay3 != null && dtDay3.Rows != null && dtDay3.Rows.Count > 0)
            {
                sumResult.qianTaiSel3 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtDay3)[0];
            }

            //7天
            param.beginDate = DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            DataTable dtDay7 = MILELOR.DBUtility.DbHelperSQL.QueryTable(selectSql + DateWhere(param) + whereSql);
            if (dtDay7 != null && dtDay7.Rows != null && dtDay7.Rows.Count > 0)
            {
                sumResult.qianTaiSel7 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtDay7)[0];
            }

            //30天
            param.beginDate = DateTime.Now.AddDays(-30).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            DataTable dtDay30 = MILELOR.DBUtility.DbHelperSQL.QueryTable(selectSql + DateWhere(param) + whereSql);
            if (dtDay30 != null && dtDay30.Rows != null && dtDay30.Rows.Count > 0)
            {
                sumResult.qianTaiSel30 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtDay30)[0];
            }

            result.oResult = JsonHelp.ToString<QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>>(sumResult);
            result.errMsg = "成功";
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 日期条件
        /// </summary>
        private static string DateWhere(QianTaiSelParam param)
        {
            // Places beginDate and endDate into the SQL as quoted text without escaping, and
            // relies on the caller having set both.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            sb.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            return sb.ToString();
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; a null
            // input returns null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
