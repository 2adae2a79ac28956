/*
 * Implements the IPosOrderInfo point-of-sale queries, returning each answer as a Result whose
 * oResult holds JSON. Three methods reach the database: SelectSale prices a single item through a
 * stored procedure, SelectCustPrice reads a customer, supplier or branch price table with built
 * SQL that DataRowToCustPrice maps into biCustPrice objects, and SelQianTaiSaleSumReport_Item
 * totals item sales for today and for the last 3, 7 and 30 days. Each of these three turns a
 * request away unless its softid is -2, and caller strings placed inside SQL text pass through
 * SqlEscape first. The remaining operations throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Utility;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.V10SY
{
    public class BizPosOrderInfo : IPosOrderInfo
    {
        /// <summary>
        /// Written only by SelectCustPrice when its query returns no rows; its int value becomes
        /// that Result's sErrCode.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubling each quote lets the value sit inside a '...' literal, so O'Neil becomes
            // O''Neil; null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        public override Result SelectSale(biUpdata model)
        {
            Result ret = new Result();
            SqlParameter[] param = null;
            // Any softid other than -2 ends the call here with bResult left false and only errMsg
            // set.
            if (model.softid != -2)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            string branchNo = model.branchNo;
            // The item must resolve to a goods record with a non-null item_subno; otherwise the
            // call fails before the procedure is run.
            var ditem = new BizGoods().GetInfo(model.item_id);
            if (ditem == null || ditem.item_subno == null)
            {
                ret.errMsg = "前台销售 与其关联的商品ID:" + model.item_id + " 不存在!";
                return ret;
            }
            // Values go through SqlParameter objects, so SqlEscape is not needed here. The item is
            // priced for a quantity of 1 and for the given member number.
            param = new SqlParameter[]
                            {
                                new SqlParameter("@branchJg", SqlDbType.VarChar,20),//集团企业
                                new SqlParameter("@item_no", SqlDbType.VarChar,20), //商品编号
                                new SqlParameter("@sale_qty", SqlDbType.Decimal,24),//销售数量
                                new SqlParameter("@vip_no", SqlDbType.VarChar,20),  //会员ID
                            };
            param[0].Value = branchNo;
            param[1].Value = model.item_id;
            param[2].Value = 1;/*数量*/
            param[3].Value = model.vipno;/*会员ID*/
            // Logs the same call as a ready-to-run exec line so it can be replayed by hand.
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台取价：exec pr_pos_getsepc_2014 '" + branchNo + "','" + model.item_id + "',1,'" + model.vipno + "'");
            DataSet resultds = DbHelperSQL.RunProcedure("pr_pos_getsepc_2014",
                                                       param, "table1");
            // If the procedure returns no rows, sale_prc, spec_type and is_integral keep whatever
            // the caller sent, and the call still reports success.
            if (resultds != null
                && resultds.Tables != null
                && resultds.Tables.Count > 0
                && resultds.Tables[0].Rows.Count > 0)
            {
                DataTable dt = resultds.Tables[0];
                // Columns are read by position from the first row: index 5 is the price, 3 the
                // spec type and 6 the integral flag. Changing the procedure's column order would
                // silently swap these values.
                model.sale_prc = UtilityHandler.ToDecimalEx(dt.Rows[0][5]); 
                model.spec_type = UtilityHandler.ToStringEx(dt.Rows[0][3]);
                model.is_integral = UtilityHandler.ToStringEx(dt.Rows[0][6]);
            }

            Log.WriteDebug(typeof(BizPosOrderInfo), "5 参数 item_id " + model.item_id + "; detail.real_prc =" +
                model.sale_prc + ";detail.spec_type=" + model.spec_type + ";detail.is_integral" + model.is_integral);

           
            // Returns the caller's own model object, now filled with the looked-up price fields,
            // rather than a new result type.
            ret.oResult = JsonHelp.ToString(model); ;
            ret.errMsg = "查询成功！";
            ret.bResult = true;
            return ret;
        }

        #region 前台批发-零售、配送母单子单查询
        public override Result SelectLsLhMaster(PosOrderParam param)
        {
            // Each operation in this region throws for every call, so callers get an exception
            // instead of a Result.
            throw new NotImplementedException();
        }

        public override Result SelectLsLhDetail(PosOrderParam param)
        {
            throw new NotImplementedException();
        }

        public override Result SelectPfLhMaster(PosOrderParam param)
        {
            throw new NotImplementedException();
        }

        public override Result SelectPfLhDetail(PosOrderParam param)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 预操作

        public override Result SelectOrderLock(PosOrderLockParam param)
        {
            throw new NotImplementedException();
        }

        public override Result InsertOrderLock(PosOrderLockParam param)
        {
            throw new NotImplementedException();
        }

        public override Result UpdateOrderLock(PosOrderLockParam param)
        {
            throw new NotImplementedException();
        }

        public override Result DeleteOrderLock(PosOrderLockParam param)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 配送日期
        public override Result SelectPfItemDate(PfItemDateParam param)
        {
             throw new NotImplementedException();
        }

        #endregion


        #region   客户价格表
        public override Result SelectCustPrice(biCustUpdataParam param)
        {
            Result ret = new Result();
            DataTable dt = new DataTable();
            ret.bResult = false;
            // A null param is checked before softid, which SelectSale does not do for its model.
            if (param == null || param.softid != -2)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            string str = string.Empty;
            if (param.itemList != null && param.itemList.Count > 0)
            {
                foreach (var item in param.itemList)
                {
                    // Builds a quoted IN list; for itemList ["A01","B'2"] the loop yields
                    // 'A01','B''2', which the next step trims and wraps as ('A01','B''2').
                    str += "'" + SqlEscape(item) + "',";
                }
                str = "(" + str.TrimEnd(',') + ")";
            }
            string strWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // query_type "1" reads customer prices, "2" supplier prices, and any other value, null
            // included, falls to branch prices. Every branch aliases its key to cust_id and one
            // price column to price, so DataRowToCustPrice can read all three result shapes with
            // the same column names.
            if (param.query_type == "1")//客户价格表
            {
                strSql.Append(" select cust_id,item_no,bottom_price,top_price,last_price,new_price as price from bi_t_cust_price ");
                strSql.AppendFormat(" where cust_id='{0}'", SqlEscape(param.cust_no));
                if (!string.IsNullOrWhiteSpace(str))
                    strSql.AppendFormat(" and  item_no in{0}", str);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询客户价格表 参数sql： " + strSql.ToString());
            }
            else if (param.query_type == "2")//供应商价格表
            {
                // Supplier rows take their price column as is, while the customer branch renames
                // new_price and the branch query renames yd_price.
                strSql.Append(" select sup_id as cust_id,item_no,top_price,bottom_price,last_price,price from bi_t_sup_item ");
                strSql.AppendFormat(" where sup_id='{0}'", SqlEscape(param.cust_no));
                if (!string.IsNullOrWhiteSpace(str))
                    strSql.AppendFormat(" and  item_no in{0}", str);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询采购 参数sql： " + strSql.ToString());
            }
            else//门店价格表
            {
                strSql.Append("select branch_no as cust_id,item_no,top_price,bottom_price,last_price,yd_price as price  from bi_t_branch_item ");
                strSql.AppendFormat(" where branch_no='{0}'", SqlEscape(param.cust_no));
                if (!string.IsNullOrWhiteSpace(str))
                    strSql.AppendFormat(" and  item_no in{0}", str);
                Log.WriteDebug(typeof(BizPosOrderInfo), " 查询连锁配送 参数sql： " + strSql.ToString());
            }
            // With no item list, the filter is only on cust_no, so every item for that customer,
            // supplier or branch is returned.
            dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                ret.oResult = JsonHelp.ToString(DataRowToCustPrice(dt));
                ret.errMsg = "查询成功！";
            }
            else
            {
                // An empty result is not an error for bResult: the code is set, oResult stays
                // unset and bResult still ends true.
                errorEr = ErrorCode.数据;
                ret.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            ret.bResult = true;
            return ret;
        }
        /// <summary>
        /// DataRowToCustPrice
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<biCustPrice> DataRowToCustPrice(DataTable dts)
        {
            // Maps rows by column name, so the query must supply cust_id, item_no, bottom_price,
            // top_price, last_price and price. The conversions go through UtilityHandler for every
            // column.
            List<biCustPrice> list = new List<biCustPrice>();
            biCustPrice item = null;
            foreach (DataRow dr in dts.Rows)
            {
                item = new biCustPrice();
                item.cust_no = UtilityHandler.ToStringEx(dr["cust_id"]);
                item.item_id = UtilityHandler.ToStringEx(dr["item_no"]);
                item.bottom_price= UtilityHandler.ToDecimalEx(dr["bottom_price"]);
                item.top_price= UtilityHandler.ToDecimalEx(dr["top_price"]);
                item.last_price = UtilityHandler.ToDecimalEx(dr["last_price"]);
                item.price= UtilityHandler.ToDecimalEx(dr["price"]);
                list.Add(item);
            }
            return list;
        }
        #endregion

        #region 审核参数传单据、审核时调用
        /// <summary>
        /// 审核参数传单据、审核时调用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ApproveSheet(ApproveParam param)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 迁台销售汇总查询

        /// <summary>
        /// 前台销售汇总 -按商品(只有客户端有)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelQianTaiSaleSumReport_Item(QianTaiSelParam param)
        {
            Result ret = new Result();
            ret.bResult = false;
            if (param == null || param.softid != -2)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            StringBuilder strCol = new StringBuilder();
            // The inner query groups sales by two-character branch prefix, date and item, and the
            // outer query counts those groups as page_count and sums quantity and amount. ISNULL
            // turns empty sums into 0.
            strCol.Append(" select count(rowNum) as page_count,ISNULL(sum(sale_qty),0) as sale_qty,ISNULL(sum(sale_amt),0) as sale_amt from (  ");
            strCol.Append("select ROW_NUMBER() Over(order by a.sale_date,a.item_no ) as rowNum,");
            strCol.Append("sum(a.sale_qty) as sale_qty,sum(a.sale_amt) as sale_amt ");
            // The fixed text ends in "where", so the date clause has to come right after it; the
            // branch and key filters each start with " and " and must be appended after it.
            strCol.Append("FROM pos_t_daysum_item a  where  ");

            StringBuilder where = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // A branch_no longer than two characters matches that exact branch or '*'. A
                // shorter one is treated as a prefix: branch_type "1" matches the first two
                // characters directly, and any other type takes its prefixes from fn_branch_area.
                if (param.branch_no.Length > 2)
                {
                    where.AppendFormat(" and  a.branch_no in('{0}','*')", SqlEscape(param.branch_no));
                }
                else
                {
                    if (param.branch_type == "1")
                    {
                        where.AppendFormat(" and left(a.branch_no,2) in('{0}','*')", SqlEscape(param.branch_no));
                    }
                    else
                    {
                        where.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlEscape(param.branch_no));
                    }
                }
            }
            // sech_key is matched as a single exact item number, not as a list or a pattern.
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                where.AppendFormat(" and a.item_no in('{0}')", SqlEscape(param.sech_key));
            }

            //排列
            where.Append(" GROUP by left(a.branch_no,2), a.sale_date, a.item_no )aa");

            //时间范围查询
            QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult> mmMoriResult;
            mmMoriResult = new QianTaiXiaoShouSumResult<QianTaiPayDailyReportResult>();
            // The dates a caller sends are overwritten. Every window ends today at 23:59:59.900,
            // and the first window starts today at midnight.
            param.beginDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            param.endDate = DateTime.Now.Date.ToString("yyyy-MM-dd") + " 23:59:59.900";
            StringBuilder strWhere = new StringBuilder();
            strWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            strWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            // Each window appends the same filter text; only the date clause is rebuilt.
            DataTable dt = DbHelperSQL.QueryTable(strCol.ToString() + strWhere.ToString() + where.ToString());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt);
                // The outer aggregate has no GROUP BY, so it returns one row whenever the query
                // runs, and list[0] holds the totals. A window whose table comes back null leaves
                // its qianTaiSel field unset.
                mmMoriResult.qianTaiSel1 = list[0];
            }

            //三天
            param.beginDate = DateTime.Now.AddDays(-3).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            strWhere = new StringBuilder();
            strWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            strWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            Log.WriteDebug(typeof(BizPosOrderInfo), "前台销售汇总-按商品销售汇总3天:" + strCol.ToString() + strWhere.ToString() + where.ToString());
            DataTable dt1 = DbHelperSQL.QueryTable(strCol.ToString() + strWhere.ToString() + where.ToString());
            if (dt1 != null && dt1.Rows != null && dt1.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt1);
                mmMoriResult.qianTaiSel3 = list[0];
            }

            //7天
            param.beginDate = DateTime.Now.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            strWhere = new StringBuilder();
            strWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            strWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            DataTable dt2 = DbHelperSQL.QueryTable(strCol.ToString() + strWhere.ToString() + where.ToString());
            if (dt2 != null && dt2.Rows != null && dt2.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt2);
                mmMoriResult.qianTaiSel7 = list[0];
            }
            //30天
            param.beginDate = DateTime.Now.AddDays(-30).Date.ToString("yyyy-MM-dd") + " 00:00:00.000";
            strWhere = new StringBuilder();
            strWhere.AppendFormat("  (a.sale_date >= '{0}') ", param.beginDate);
            strWhere.AppendFormat("And (a.sale_date <= '{0}') ", param.endDate);
            DataTable dt3 = DbHelperSQL.QueryTable(strCol.ToString() + strWhere.ToString() + where.ToString());
            if (dt3 != null && dt3.Rows != null && dt3.Rows.Count > 0)
            {
                var list = JsonHelp.DataTableChangeList<QianTaiPayDailyReportResult>(dt3);
                mmMoriResult.qianTaiSel30 = list[0];
            }
            // All four totals go back as one JSON object, and bResult is true even when some
            // windows were left unset.
            ret.oResult = JsonHelp.ToString(mmMoriResult);
            ret.errMsg = "成功";
            ret.bResult = true;
            return ret;
        }
        #endregion


        #region 审批列表 优化

        /// <summary>
        ///  审批列表 优化   连锁配送(采购配送 可以通用) 004  004-xp03,表示配送单的审核是由配送仓库审核的
        /// </summary>
        /// <param name="param"> 日期查询传 create_date , 状态类型传 status_code </param>
        /// <returns></returns>
        public override Result ApproveSheetAll(ApproveParam param)
        {
            // Like the operations below it, this throws with the message 此版本不存在 for every call.
            throw new NotImplementedException("此版本不存在");
        }
        #endregion

        #region 上传图片
        /// <summary>
        /// 执行调用方法
        /// </summary>
        /// <param name="item"></param>
        /// <param name="apprvoe"></param>
        /// <returns></returns>
        public Result UpPic(sys_t_imageResult item, string apprvoe)
        {
            throw new NotImplementedException("此版本不存在");
        }
        #endregion

        #region 签名数据查询
        /// <summary>
        /// 签名数据查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelSignature(ApproveParam param)
        {
            throw new NotImplementedException("此版本不存在");
        }
        #endregion

        #region 拣货--根据单据编号拣货
        /// <summary>
        /// 拣货--根据单据编号拣货
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result PickSheet(PickParam param)
        {
            throw new NotImplementedException("此版本不存在");
        }

        #endregion

        #region 定义 执行，可以批量审批，执行
        /// <summary>
        ///  定义 执行，可以批量审批，执行
        /// </summary>
        /// <param name="param"> 日期查询传 create_date , 状态类型传 status_code </param>
        ///  param.apprvoe 若执行数量有则传
        ///xp02：物流审核、xp04：金额审核。  传类型置于param.apprvoe 
        /// param.status_code :xp02：物流审核-004 、xp04：金额审核-002   传103对应状态查询数据  
        /// <returns></returns>
        public override Result ExecSheetAll(ApproveParam param)
        {
            throw new NotImplementedException("此版本不存在");
        }
        #endregion
    }
}
