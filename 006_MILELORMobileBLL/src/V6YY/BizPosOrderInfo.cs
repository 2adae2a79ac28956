/*
 * Serves price, production-date and sales-summary queries for a mobile point-of-sale service. Each
 * public method first requires softid to equal -3, then builds a stored-procedure call or SQL
 * text, runs it through DbHelperSQL, and returns a Result whose oResult holds a JSON string or a
 * value. SelectSale looks up the member and the goods, runs pr_getspec_new, and writes the
 * returned price and spec type back into the request model before serializing it. The other
 * queries build SQL text directly, passing every user string through SqlEscape, and map the rows
 * to price models or a report object.
 */
using MILELOR.Mobile.Model;//引用model命名空间
using MILELOR.DBUtility;
using MILELOR.Utility;//引用Utility命名空间
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// Implements IPosOrderInfo by overriding its query methods; errorEr is the only instance
    /// state.
    /// </summary>
    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Set to ErrorCode.数据不存在 just before its int value is copied into sErrCode; because it is
        /// an instance field, the last not-found code stays on the object between calls.
        /// </summary>
        private MILELOR.Mobile.Model.ErrorCode errorEr;

        /// <summary>
        /// 前台销售 改变数量价格
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Result SelectSale(biUpdata model)
        {
            Result retResult = new Result();

            // Only softid -3 passes; any other value, including a default 0, returns the message
            // without touching the database.
            if (model.softid != -3)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }

            SqlParameter[] parameters = null;

            MILELOR.Mobile.Model.pos_t_vip_info vipInfo = null;
            // The member lookup runs only when a vip number is given; otherwise vipInfo stays null
            // and the parameters below fall back to defaults.
            if (!string.IsNullOrWhiteSpace(model.vipno))
            {
                vipInfo = new BizHuiYuan().GetVipInfo(model.branchNo, model.vipno);
            }

            string branch_no = model.branchNo;
            var gooodsInfo = new BizGoods().GetInfo(model.item_id);
            // A goods record with a null item_subno is treated as missing, so the procedure never
            // runs for it.
            if (gooodsInfo == null || gooodsInfo.item_subno == null)
            {
                retResult.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return retResult;
            }

            //执行pr_getspec_new 存储过程
            parameters = new SqlParameter[]{ 
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6),     //门店编码
                            new SqlParameter("@item_no",SqlDbType.VarChar,13),      // 商品编码
                            new SqlParameter("@vip_no",SqlDbType.VarChar,30),       //会员编码
                            new SqlParameter("@card_type",SqlDbType.VarChar,2),     //会员卡类型
                            new SqlParameter("@vip_integral",SqlDbType.Decimal,14), //会员积分
                            new SqlParameter("@vip_way",SqlDbType.VarChar,2),       //结算方式
                            new SqlParameter("@vip_discount",SqlDbType.Decimal,14), //会员折扣
                            new SqlParameter("@sale_qty",SqlDbType.Decimal,24),     // 零售数量
                            new SqlParameter("@old_qty",SqlDbType.Decimal,24),      // 原零售数量
                            new SqlParameter("@pk_prc",SqlDbType.Decimal,24),       // 培卡价
                            new SqlParameter("@nospec",SqlDbType.VarChar,10),       // 顾客单号
                            new SqlParameter("@is_birthday",SqlDbType.Int)          // 是否生日
                            };
            parameters[0].Value = branch_no;
            parameters[1].Value = model.item_id;
            parameters[2].Value = model.vipno;
            // Without a member, card type and settlement way go in as empty strings and the
            // discount as 1; with a member, all three come from vipInfo.
            parameters[3].Value = (!string.IsNullOrWhiteSpace(model.vipno) && vipInfo != null) ? vipInfo.card_type : "";
            parameters[4].Value = 0;   //积分
            parameters[5].Value = (!string.IsNullOrWhiteSpace(model.vipno) && vipInfo != null) ? vipInfo.sale_way : "";
            parameters[6].Value = (!string.IsNullOrWhiteSpace(model.vipno) && vipInfo != null) ? vipInfo.discount : 1;
            // Quantity 1, old quantity 0, card price 0, the ten-zero customer order number and
            // birthday flag 1 are fixed here and not read from the model.
            parameters[7].Value = 1;	        //数量
            parameters[8].Value = 0;            // 原零售数量
            parameters[9].Value = 0;            // 培卡价
            parameters[10].Value = "0000000000";// 顾客单号
            parameters[11].Value = 1;           // 是否生日

            // sb only builds readable text for the debug log; the procedure itself runs with the
            // parameters array, so editing one does not change the other.
            var sb = new StringBuilder();
            sb.Append("exec pr_getspec_new ");
            sb.AppendFormat("'{0}','{1}','{2}','{3}',", branch_no, model.item_id, model.vipno, (!string.IsNullOrWhiteSpace(model.vipno) && vipInfo != null) ? vipInfo.card_type : "");
            sb.AppendFormat("{0},'{1}',{2},", 0, (!string.IsNullOrWhiteSpace(model.vipno) && vipInfo != null) ? vipInfo.sale_way : "", (!string.IsNullOrWhiteSpace(model.vipno) && vipInfo != null) ? vipInfo.discount : 1);
            sb.AppendFormat("{0},{1},{2},'{3}',", 1, 0, 0, "0000000000");

            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售价格查询 参数 item_id " + gooodsInfo.item_no + ", 过程：" + sb.ToStringEx());

            DataSet dataSet = DbHelperSQL.RunProcedure("pr_getspec_new", parameters, "table1");


            // When the procedure returns no table, this block is skipped and the method still
            // reports success with sale_prc and spec_type as they came in the request.
            if (dataSet != null && dataSet.Tables != null && dataSet.Tables.Count > 0)
            {
                var goodsPriceTalbe = dataSet.Tables[0];
                decimal salePrc;
                // The price is read from the first row's first column; an empty table or a value
                // that is not a decimal fails the whole request.
                if (goodsPriceTalbe.Rows.Count == 0 || !decimal.TryParse(goodsPriceTalbe.Rows[0][0].ToStringEx(), out salePrc))
                {
                    retResult.errMsg = "前台销售 商品ID:" + model.item_id + " 价格查询失败!";
                    return retResult;
                }
                //实价优惠价
                model.sale_prc = salePrc;    //pos_t_oper_detail 表 real_prc
                // The spec type is taken from the fourth column (index 3) of the same first row.
                model.spec_type = goodsPriceTalbe.Rows[0][3].ToStringEx();              //pos_t_oper_detail 表 spec_type
            }

            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id + "; detail.real_prc ="
            + model.sale_prc + "; detail.spec_type =" + model.spec_type);

            // The request model, now carrying the procedure's price, is what the caller gets back.
            retResult.oResult = JsonHelp.ToString<MILELOR.Mobile.Model.biUpdata>(model);
            retResult.errMsg = "查询成功！";
            retResult.bResult = true;
            return retResult;
        }

        /// <summary>
        /// 批发获取商品生产日期
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectPfItemDate(PfItemDateParam param)
        {
            Result retResult = new Result();
            DataTable adtable = new DataTable();
            retResult.bResult = false;
            // A null param is rejected together with a wrong softid.
            if (param == null || param.softid != -3)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }

            string errMsg = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // top 1 with order by valid_date picks the batch whose expiry is earliest while still
            // in the future; items with no matching ic_t_fifo_in row have a null valid_date and
            // are dropped by the WHERE filter.
            strSql.Append("SELECT top 1 valid_day,valid_date ");
            strSql.Append(" FROM bi_t_item_info a left join ic_t_fifo_in b on a.item_no=b.item_no  ");
            strSql.AppendFormat(" WHERE a.item_no='{0}'  and valid_date is not null and valid_date>getdate() ", SqlEscape(param.item_id));
            strSql.Append(" order by valid_date ");
            Log.WriteDebug(typeof(BizPosOrderInfo), "批发获取商品生产日期 参数sql： " + strSql.ToString());
            adtable = DbHelperSQL.QueryTable(strSql.ToString());
            if (adtable != null && adtable.Rows != null && adtable.Rows.Count > 0)
            {
                // top 1 limits this loop to at most one row.
                foreach (DataRow dr in adtable.Rows)
                {
                    if (dr["valid_date"] != null && dr["valid_date"].ToStringEx() != "")
                    {
                        // Production date is expiry minus shelf-life days: an expiry 30 days ahead
                        // with valid_day 180 gives a date 150 days ago. When valid_day is 0 or
                        // less, oResult stays unset although errMsg still says success.
                        DateTime validDate = DateTime.Parse(dr["valid_date"].ToStringEx());
                        var valid_day = dr["valid_day"].ToIntEx();
                        if (valid_day > 0)
                        {
                            validDate = validDate.AddDays(-valid_day);
                            retResult.oResult = validDate;
                        }
                    }

                }
                retResult.errMsg = "查询成功！";
            }
            else
            {
                // With no row, sErrCode carries the not-found code but bResult is still set true
                // below, so callers must check sErrCode or oResult rather than bResult.
                errorEr = ErrorCode.数据不存在;
                retResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            retResult.bResult = true;

            return retResult;
        }


        /// <summary>
        /// 查询客户价格表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectCustPrice(biCustUpdataParam param)
        {
            Result retResult = new Result();
            DataTable adtable = new DataTable();
            retResult.bResult = false;
            if (param == null || param.softid != -3)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }

            string item_ids = string.Empty;
            // For itemList ["A1","B'2"] this builds ('A1','B''2'); a null or empty list leaves
            // item_ids empty and the item filter is left out.
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (string item in param.itemList)
                {
                    item_ids = item_ids + "'" + SqlEscape(item) + "',";
                }
                item_ids = "(" + item_ids.TrimEnd(',') + ")";
            }

            string errMsg = string.Empty;
            StringBuilder strSql = new StringBuilder();

            // query_type "1" reads customer prices, "2" supplier item prices, and any other value,
            // including null, branch item prices. Each branch aliases its columns to the same
            // names, which DataRowToCustPrice depends on; the supplier and branch queries return 0
            // for new_sale_price.
            if (param.query_type == "1")
            {
                strSql.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price,new_sale_price from bi_t_cust_price ");
                strSql.AppendFormat(" where cust_id='{0}'", SqlEscape(param.cust_no));

                if (!string.IsNullOrWhiteSpace(item_ids)) strSql.AppendFormat(" and  item_no in{0}", item_ids);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询客户价格表 参数sql： " + strSql.ToString());
            }
            else if (param.query_type == "2")
            {
                strSql.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price,0 as new_sale_price from bi_t_sup_and_item ");
                strSql.AppendFormat(" where sup_id='{0}'", SqlEscape(param.cust_no));
                if (!string.IsNullOrWhiteSpace(item_ids)) strSql.AppendFormat(" and  item_no in{0}", item_ids);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询采购 参数sql： " + strSql.ToString());
            }
            else
            {
                strSql.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price,0 as new_sale_price  from bi_t_branch_item ");
                strSql.AppendFormat(" where branch_no='{0}'", SqlEscape(param.cust_no));
                if (!string.IsNullOrWhiteSpace(item_ids)) strSql.AppendFormat(" and  item_no in{0}", item_ids);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询连锁配送 参数sql： " + strSql.ToString());
            }

            adtable = DbHelperSQL.QueryTable(strSql.ToString());
            if (adtable != null && adtable.Rows != null && adtable.Rows.Count > 0)
            {
                retResult.oResult = JsonHelp.ToString(DataRowToCustPrice(adtable));
                retResult.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.数据不存在;
                retResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            retResult.bResult = true;
            return retResult;
        }

        /// <summary>
        /// Maps every row by column name, so the table must contain cust_id, item_no, bottom_price,
        /// top_price, last_price, price and new_sale_price, or the DataRow indexer throws.
        /// </summary>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            List<biCustPrice> models = new List<biCustPrice>();
            biCustPrice model = null;

            foreach (DataRow dr in dts.Rows)
            {
                model = new biCustPrice();
                model.cust_no = dr["cust_id"].ToStringEx();
                model.item_id = dr["item_no"].ToStringEx();
                model.bottom_price = dr["bottom_price"].ToDecimalEx();
                model.top_price = dr["top_price"].ToDecimalEx();
                model.last_price = dr["last_price"].ToDecimalEx();
                model.price = dr["price"].ToDecimalEx();
                model.new_sale_price = dr["new_sale_price"].ToDecimalEx();
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 销售汇总报表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {

            Result retResult = new Result();
            retResult.bResult = false;

            if (param == null || param.softid != -3)
            {
                retResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retResult;
            }


            StringBuilder strSql = new StringBuilder();
            // The final SQL is this prefix ending in "where", then the date condition, then
            // strSql_where, whose fragments all begin with "and"; the date condition must come
            // first. The inner query groups by two-character branch prefix, date and item, and the
            // outer query counts those groups as page_count and sums quantity and amount, with
            // ISNULL turning empty sums into 0.
            strSql.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
            strSql.Append("select ROW_NUMBER() Over(order by a.oper_date,a.item_no ) as rowNum,");
            strSql.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amount) as sale_amt ");
            strSql.Append("FROM pos_t_daysum_item a  where  ");
            StringBuilder strSql_where = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // Codes longer than two characters match a branch exactly or rows stored as '*';
                // two-character codes act as prefixes, matched directly when branch_type is "1"
                // and otherwise expanded through fn_branch_area.
                if (param.branch_no.Length > 2)
                {
                    strSql_where.AppendFormat(" and  a.branch_no in('{0}','*')", SqlEscape(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                        strSql_where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlEscape(param.branch_no));
                    else
                        strSql_where.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlEscape(param.branch_no));
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // sech_key is matched as one whole item number, not as partial text.
                strSql_where.AppendFormat(" and a.item_no in('{0}')", SqlEscape(param.sech_key));
            }
            // Closes the inner subquery opened by the prefix and names it aa.
            strSql_where.Append(" GROUP by left(a.branch_no,2), a.oper_date, a.item_no )aa");


            #region 汇总数据
            //汇总-按商品-当天
            QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> qianTaiSel = new QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();

            // Any caller-supplied dates are overwritten and param is returned changed; endDate is
            // set once to the end of today and reused by all four windows.
            param.beginDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            param.endDate = System.DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";

            StringBuilder strTimeDate = new StringBuilder();
            strTimeDate.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strTimeDate.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);

            var liuhuiDt = DbHelperSQL.QueryTable(strSql.ToStringEx() + strTimeDate.ToString() + strSql_where.ToStringEx());
            // The outer aggregate has no GROUP BY, so it returns one row even when nothing
            // matches, making index 0 the summary; a field stays unset only if no table comes
            // back.
            if (liuhuiDt != null && liuhuiDt.Rows != null && liuhuiDt.Rows.Count > 0)
            {
                var qianTaiModel = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(liuhuiDt);
                qianTaiSel.qianTaiSel1 = qianTaiModel[0];
            }


            //汇总-按商品-3 天
            param.beginDate = System.DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            // beginDate moves to midnight three days back, so this window covers today plus three
            // earlier days, four calendar days in all; the 7- and 30-day windows follow the same
            // pattern.
            strTimeDate = new StringBuilder();
            strTimeDate.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strTimeDate.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            // Only the three-day query is written to the debug log.
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售汇总-按商品销售汇总3天:" + strSql.ToStringEx() + strTimeDate.ToString() + strSql_where.ToStringEx());
            var liuhuiDt3 = DbHelperSQL.QueryTable(strSql.ToStringEx() + strTimeDate.ToString() + strSql_where.ToStringEx());
            if (liuhuiDt3 != null && liuhuiDt3.Rows != null && liuhuiDt3.Rows.Count > 0)
            {
                var qianTaiModel = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(liuhuiDt3);
                qianTaiSel.qianTaiSel3 = qianTaiModel[0];
            }

            //汇总-按商品-7 天
            param.beginDate = System.DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            strTimeDate = new StringBuilder();
            strTimeDate.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strTimeDate.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            var liuhuiDt7 = DbHelperSQL.QueryTable(strSql.ToStringEx() + strTimeDate.ToString() + strSql_where.ToStringEx());
            if (liuhuiDt7 != null && liuhuiDt7.Rows != null && liuhuiDt7.Rows.Count > 0)
            {
                var qianTaiModel = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(liuhuiDt7);
                qianTaiSel.qianTaiSel7 = qianTaiModel[0];
            }

            //汇总-按商品-30 天
            param.beginDate = System.DateTime.Now.AddDays(-30).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            strTimeDate = new StringBuilder();
            strTimeDate.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strTimeDate.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            var liuhuiDt30 = DbHelperSQL.QueryTable(strSql.ToStringEx() + strTimeDate.ToString() + strSql_where.ToStringEx());
            if (liuhuiDt30 != null && liuhuiDt30.Rows != null && liuhuiDt30.Rows.Count > 0)
            {
                var qianTaiModel = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(liuhuiDt30);
                qianTaiSel.qianTaiSel30 = qianTaiModel[0];
            }

            #endregion 
            // The four windows are serialized together, and errMsg and bResult report success
            // whether or not any query returned rows.
            retResult.oResult = JsonHelp.ToString(qianTaiSel);
            retResult.errMsg = "成功";

            retResult.bResult = true;
            return retResult;
        }

        /// <summary>
        /// SQL 字符串转义（单引号）
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, for example
            // a'b becomes a''b; null stays null, which AppendFormat writes as empty text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
