/*
 * Answers mobile-client price and sales queries against the store database, and wraps every
 * outcome in a Result whose oResult carries JSON or a date. Each public query first rejects any
 * request whose softid is not -3, then either runs the stored procedure pr_getspec_new with typed
 * parameters or builds SQL text by concatenation, escaping caller strings through SqlText.
 * SelectCustPrice maps its rows into biCustPrice objects with DataRowToCustPrice. The sales
 * summary runs one aggregate query four times with different date windows. The errorEr field is
 * instance state that the not-found branches set just before copying its numeric value into
 * sErrCode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Text;



namespace MILELOR.Mobile.BLL.BRATERA
{

    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Holds the last not-found code set by SelectPfItemDate or SelectCustPrice; it is shared
        /// by calls on the same instance and is read only right after it is assigned.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 前台销售
        /// </summary>
        /// <param name="model"></param>
        public override Result SelectSale(biUpdata model)
        {
            var result = new Result();
            // The order of this array is fixed: the assignments below index into it by position,
            // so adding or moving a parameter means renumbering every assignment.
            var parameters = new SqlParameter[]
                {
                                new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                                new SqlParameter("@item_no",SqlDbType.VarChar,13),
                                new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                                new SqlParameter("@card_type",SqlDbType.VarChar,2),
                                new SqlParameter("@vip_integral",SqlDbType.Decimal,14),
                                new SqlParameter("@vip_way",SqlDbType.VarChar,2),
                                new SqlParameter("@vip_discount",SqlDbType.Decimal,14),
                                new SqlParameter("@sale_qty",SqlDbType.Decimal,24),
                                new SqlParameter("@old_qty",SqlDbType.Decimal,24),
                                new SqlParameter("@pk_prc",SqlDbType.Decimal,24),
                                new SqlParameter("@nospec",SqlDbType.VarChar,10),
                                new SqlParameter("@is_birthday",SqlDbType.Int)
                 };
            // Any softid other than -3 fails here before any database work, and bResult stays at
            // its default.
            if (model.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            pos_t_vip_info vipinfo = null;
            // The member record is fetched only when a member number is supplied; a blank number
            // or a missing record both leave vipinfo null and select the non-member defaults
            // below.
            if (!string.IsNullOrWhiteSpace(model.vipno))
            {
                vipinfo = new BizHuiYuan().GetVipInfo(model.branchNo, model.vipno);
            }

            string branchno = model.branchNo;
            // The item must exist with a non-null item_subno; otherwise the call ends with an
            // error message before the procedure is run.
            bi_t_item_infoResult itemModel = new BizGoods().GetInfo(model.item_id);
            if (itemModel == null || itemModel.item_subno == null)
            {
                result.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return result;
            }

            //为参数设置值
            parameters[0].Value = branchno;
            parameters[1].Value = model.item_id;
            parameters[2].Value = model.vipno;
            // Card type, sale way and discount share one test: without a usable member record they
            // fall back to empty strings and a discount of 1.
            parameters[3].Value = (string.IsNullOrWhiteSpace(model.vipno) || vipinfo == null) ? "" : vipinfo.card_type;
            parameters[4].Value = 0;
            parameters[5].Value = (string.IsNullOrWhiteSpace(model.vipno) || vipinfo == null) ? "" : vipinfo.sale_way;
            parameters[6].Value = (string.IsNullOrWhiteSpace(model.vipno) || vipinfo == null) ? 1 : vipinfo.discount;                                                                  
            // Sale quantity is fixed at 1 and old quantity and package price at 0, so the
            // procedure prices a single unit.
            parameters[7].Value = 1;
            parameters[8].Value = 0;
            parameters[9].Value = 0;
            parameters[10].Value = "0000000000";
            parameters[11].Value = 1;

            // This text mirrors the procedure call for the debug log only; the real call below
            // uses the parameter array, so editing this string changes nothing that is executed.
            StringBuilder strTemp = new StringBuilder();
            strTemp.Append("exec pr_getspec_new ");
            strTemp.AppendFormat("'{0}','{1}','{2}','{3}',", branchno, model.item_id, model.vipno, (string.IsNullOrWhiteSpace(model.vipno) || vipinfo == null) ? "" : vipinfo.card_type);
            strTemp.AppendFormat("{0},'{1}',{2},", 0, (string.IsNullOrWhiteSpace(model.vipno) || vipinfo == null) ? "" : vipinfo.sale_way, (string.IsNullOrWhiteSpace(model.vipno) || vipinfo == null) ? 1.ToString() : vipinfo.discount.ToString());
            strTemp.AppendFormat("{0},{1},{2},'{3}',", 1, 0, 0, "0000000000"   );
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售价格查询 参数 item_id " + itemModel.item_no + ", 过程：" + strTemp.ToStringEx());

            // The procedure result comes back as a DataSet whose table is named table1; a null set
            // or a set with no tables skips the price update, and the call still reports success
            // with the model's existing sale_prc.
            DataSet dTemp_price = DbHelperSQL.RunProcedure("pr_getspec_new", parameters, "table1");
            if (dTemp_price != null && dTemp_price.Tables != null && dTemp_price.Tables.Count > 0)
            {
                DataTable dt_price = dTemp_price.Tables[0];
                // No row, or a first column that is not a number, answers as a failed price lookup.
                decimal salePrc;
                if (dt_price.Rows.Count == 0 || !decimal.TryParse(dt_price.Rows[0][0].ToStringEx(), out salePrc))
                {
                    result.errMsg = "前台销售 商品ID:" + model.item_id + " 价格查询失败!";
                    return result;
                }
                model.sale_prc = salePrc;
                // Reading column index 3 requires the procedure's first row to have at least four
                // columns; column 0 holds the price and column 3 the spec type.
                model.spec_type = dt_price.Rows[0][3].ToStringEx();
            }
            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id + "; detail.real_prc =" + model.sale_prc.ToString() + "; detail.spec_type =" + model.spec_type.ToStringEx());
            result.oResult = JsonHelp.ToString(model);
            result.errMsg = "查询成功！";
            result.bResult = true;

            return result;
        }
        /// <summary>
        /// 批发获取商品生产日期
        /// </summary>
        /// <param name="param"></param>
        public override Result SelectPfItemDate(PfItemDateParam param)
        {
            var result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string str_item_no = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The left join with the valid_date conditions and top 1 ordered by valid_date keep
            // only the batch that expires soonest and has not yet expired.
            strSql.Append("SELECT top 1 valid_day,valid_date ");
            strSql.Append(" FROM bi_t_item_info a left join ic_t_fifo_in b on a.item_no=b.item_no  ");
            strSql.AppendFormat(" WHERE a.item_no='{0}'  and valid_date is not null and valid_date>getdate() ", SqlText(param.item_id));
            strSql.Append(" order by valid_date ");
            Log.WriteDebug(typeof(BizPosOrderInfo), "批发获取商品生产日期 参数sql： " + strSql.ToString());
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["valid_date"] != null && row["valid_date"].ToStringEx() != "")
                    {
                        // With valid_date 30 days from now and valid_day 90, the production date
                        // is 60 days ago.
                        DateTime oDate = DateTime.Parse(row["valid_date"].ToStringEx());
                        int iday = row["valid_day"].ToIntEx();
                        // A zero or negative shelf life leaves oResult null, yet the call still
                        // reports "查询成功！" and bResult true.
                        if (iday > 0)
                        {
                            oDate = oDate.AddDays(0 - iday);
                            result.oResult =oDate;
                        }
                    }
                }
                result.errMsg = "查询成功！"; 
            }
            else
            {
                errorEr = ErrorCode.error_sto_not_item;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            // bResult is true on both branches, so callers must check sErrCode or oResult to tell
            // that no item was found.
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 客户价格表
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public override Result SelectCustPrice(biCustUpdataParam param)
        {
            var result = new Result();
            DataTable dt = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string str_item_no = string.Empty;        
            // Builds a parenthesised IN list from the item numbers, e.g. ["A","B"] becomes
            // ('A','B'); an empty or null list leaves the string empty, and no item filter is
            // added.
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (var str in param.itemList)
                {
                    str_item_no += "'" + SqlText(str)+"',";
                }
                str_item_no = "("+str_item_no.TrimEnd(',')+")";
            }
            string str_sql = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // query_type "1" reads customer prices, "2" reads supplier prices, and any other
            // value, null included, reads branch prices.
            if (param.query_type == "1")//客户
            {
                
                strSql.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price,new_sale_price from bi_t_cust_price ");
                strSql.AppendFormat(" where cust_id='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(str_item_no))
                    strSql.AppendFormat(" and  item_no in{0}", str_item_no);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询客户价格表 参数sql： " + strSql.ToString());
            }
            else if (param.query_type == "2")//供应商
            {
                // Each of the three queries aliases its columns to the same names (cust_id, price,
                // new_sale_price) so DataRowToCustPrice can read any of them; the supplier and
                // branch queries return 0 for new_sale_price.
                strSql.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price,0 as new_sale_price from bi_t_sup_and_item ");
                strSql.AppendFormat(" where sup_id='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(str_item_no))
                    strSql.AppendFormat(" and  item_no in{0}", str_item_no);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询采购 参数sql： " + strSql.ToString());
            }
            else//连锁门店
            {
                strSql.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price,0 as new_sale_price  from bi_t_branch_item ");
                strSql.AppendFormat(" where branch_no='{0}'", SqlText(param.cust_no));
                if (!string.IsNullOrWhiteSpace(str_item_no))
                    strSql.AppendFormat(" and  item_no in{0}", str_item_no);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询连锁配送 参数sql： " + strSql.ToString());
            }
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                result.oResult = JsonHelp.ToString(DataRowToCustPrice(dt)); 
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.error_sto_not_item;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }

            // As in SelectPfItemDate, bResult is true even when no rows matched and only sErrCode
            // signals the empty result.
            result.bResult = true;

            return result;
        }

        /// <summary>
        /// Turns each row into a biCustPrice and reads columns by name, so the table must contain
        /// cust_id, item_no, bottom_price, top_price, last_price, price and new_sale_price; an
        /// empty table yields an empty list.
        /// </summary>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            List<biCustPrice> list = new List<biCustPrice>();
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
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// Returns till sales totals for today and for the windows that start 3, 7 and 30 days back
        /// and end tonight, with each total giving a row count and summed quantity and amount.
        /// </summary>
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {
            var result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql1=new StringBuilder();
            // The outer query counts and sums the grouped inner rows, so page_count is the number
            // of branch-prefix, date and item groups rather than raw sale lines; ISNULL turns
            // empty sums into 0.
            strSql1.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
            strSql1.Append("select ROW_NUMBER() Over(order by a.oper_date,a.item_no ) as rowNum,");
            strSql1.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amount) as sale_amt ");
            // The text ends at "where"; the final SQL is this text, then a date condition, then
            // strBranch, whose parts begin with "and" and end with the GROUP BY and the closing
            // alias, so that order must be kept.
            strSql1.Append("FROM pos_t_daysum_item a  where  ");
            // 门店权限
            StringBuilder strBranch = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch number longer than two characters matches exactly or the '*' row; a
                // shorter one is compared with the first two characters of branch_no.
                if (param.branch_no.Length > 2)
                {
                    strBranch.AppendFormat(" and  a.branch_no in('{0}','*')", SqlText(param.branch_no));
                }
                else
                {
                    // When branch_type is "1", the short code is matched directly, with '*' also
                    // allowed; any other type expands the code into branch prefixes through
                    // fn_branch_area.
                    if(param.branch_type=="1")
                    {
                        strBranch.AppendFormat(" and left(a.branch_no,2) in('{0}','*')",SqlText(param.branch_no));
                    }
                    else
                    {
                        strBranch.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The search key is matched as one exact item number, not as a pattern.
                strBranch.AppendFormat(" and a.item_no in('{0}')", SqlText(param.sech_key));
            }
            strBranch.Append(" GROUP by left(a.branch_no,2), a.oper_date, a.item_no )aa");

            QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> itemModel = new QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();
            // The caller's beginDate and endDate are overwritten; endDate is set once to the end
            // of today and reused by all four windows.
            param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd")+ " " + "00:00:00.000";
            param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " " + "23:59:59.900";
            StringBuilder strsql = new StringBuilder();
            strsql.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strsql.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);

            DataTable dtSel = DbHelperSQL.QueryTable(strSql1.ToStringEx() + strsql.ToString() + strBranch.ToStringEx());
            if (dtSel != null && dtSel.Rows != null && dtSel.Rows.Count > 0)
            {
                var listSel = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtSel);
                // Only the first row is kept; the aggregate query without an outer GROUP BY
                // returns exactly one row.
                itemModel.qianTaiSel1 = listSel[0];
            }
            //---------------------------
            param.beginDate = DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " " + "00:00:00.000";
            StringBuilder strsql3 = new StringBuilder();
            strsql3.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strsql3.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            // Only the three-day query is written to the debug log.
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售汇总-按商品销售汇总3天:" + strSql1.ToStringEx() + strsql3.ToString() + strBranch.ToStringEx());
            DataTable dtSel3 = DbHelperSQL.QueryTable(strSql1.ToStringEx() + strsql3.ToString() + strBranch.ToStringEx());
            if (dtSel3 != null && dtSel3.Rows != null && dtSel3.Rows.Count > 0)
            {
                var listSel3 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtSel3);
                itemModel.qianTaiSel3 = listSel3[0];
            }
            //---------------------------
            param.beginDate = DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd") + " " + "00:00:00.000";
            StringBuilder strsql7 = new StringBuilder();
            strsql7.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strsql7.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            DataTable dtSel7 = DbHelperSQL.QueryTable(strSql1.ToStringEx() + strsql7.ToString() + strBranch.ToStringEx());
            if (dtSel7 != null && dtSel7.Rows != null && dtSel7.Rows.Count > 0)
            {
                var listSel7 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtSel7);
                itemModel.qianTaiSel7 = listSel7[0];
            }
            //-------------------
            param.beginDate = DateTime.Now.AddDays(-30).Date.ToString("yyyy-MM-dd") + " " + "00:00:00.000";
            StringBuilder strsql30 = new StringBuilder();
            strsql30.AppendFormat("  (a.oper_date >= '{0}') ", param.beginDate);
            strsql30.AppendFormat("And (a.oper_date <= '{0}') ", param.endDate);
            DataTable dtSel30 = DbHelperSQL.QueryTable(strSql1.ToStringEx() + strsql30.ToString() + strBranch.ToStringEx());
            if (dtSel30 != null && dtSel30.Rows != null && dtSel30.Rows.Count > 0)
            {
                var listSel30 = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dtSel30);
                itemModel.qianTaiSel30 = listSel30[0];
            }
            // Any window whose query returned nothing leaves its property at the default of
            // QianTaiXiaoShouSumResult, and the call still reports success.
            result.oResult = JsonHelp.ToString(itemModel);
            result.errMsg = "成功";//成功
            result.bResult = true;
            return result;
        }
    }
}
