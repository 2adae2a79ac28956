/*
 * Computes promotional prices and promotion records for a sale item or a bill, with each query
 * scoped to one softid through a new DbHelper. The item-level methods turn a price into a
 * discounted or list price, or return -1 when no rule applies or a query fails. Get_Item_Cls_no
 * supplies the item's cls_no to the member-day and class discount queries. The bill-level methods
 * pick threshold promotions by real_amt, and GetAllAmtGive calls GetAllAmtGiveInfo once to attach
 * the gift rows. Every method catches exceptions, logs them and returns a fallback value instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.Common;
using System.Linq;
using System.Data;
using MILELOR.Food.Model.PromotionModuleModel;
using MILELOR.Food.DAL.Interface.PromotionModule;

namespace MILELOR.Food.DAL.ZalmeRia.PromotionModule
{
    /// <summary>
    /// The class has no fields and each method opens its own DbHelper for the softid it is given,
    /// so the methods can be called in any order.
    /// </summary>
    public class DalPromotionCalculation : IDalPromotionCalculation
    {
        /// <summary>
        /// 获取VIP日折扣
        /// </summary>
        /// <returns></returns>
        public decimal VipDayDiscount(int softid, int item_id, decimal Price)
        {
            // Returns Price times the lowest member-day rate for the item's class. It returns -1
            // when there is no use_flag=1 master, today is not a listed day, the rate is not
            // positive, or a query fails.
            try
            {
                #region 会员日折扣
                DbHelper dal = new DbHelper(softid);
                string sql = string.Format("select * from spec_vipzk_master where use_flag=1 and softid={0}", softid);
                DataTable dt_vipzk_master = dal.QueryTable(sql);
                if (dt_vipzk_master != null && dt_vipzk_master.Rows.Count > 0)
                {
                    // Only the first active master row is read; day_str is a comma list that is
                    // matched as text against today's day of the month.
                    string[] days = Utils.ToStringEx(dt_vipzk_master.Rows[0]["day_str"]).Split(new char[] { ',' });
                    if (days.Length > 0)
                    {
                        if (days.Contains(Utils.ToStringEx(DateTime.Now.Day)))
                        {
                            //当天属于打折日
                            sql = string.Format("Select isnull(min(zk_rate),1) from spec_vipzk_detail where cls_no  = @cls_no and softid={0}", softid);
                            // When the class has no detail rows, isnull turns the missing minimum
                            // into 1, so Price comes back unchanged instead of -1.
                            SqlParameter[] parameters = { new SqlParameter("@cls_no", Get_Item_Cls_no(softid, item_id) ?? string.Empty) };
                            DataTable dt_vipzk_detail = dal.QueryTable(sql, parameters);
                            if (dt_vipzk_detail != null && dt_vipzk_detail.Rows.Count > 0)
                            {
                                decimal dec = Utils.ToDecimal(dt_vipzk_detail.Rows[0][0]);
                                // A zero or negative rate is not applied and falls through to -1.
                                if (dec > 0)
                                {
                                    // Example: a Price of 30 with detail rates 0.9 and 0.8 takes
                                    // the minimum 0.8 and returns 24.
                                    return Price * dec;
                                }
                            }
                        }
                    }
                }
                return -1;
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "计算会员日折扣值出错:" + ex.Message);
                return -1;
            }

        }



        /// <summary>
        /// 获取出品类别折扣计算结果
        /// </summary>
        public decimal Spec_Clszk_Result(int softid, int item_id, decimal Price, string Vip_Type)
        {
            // Returns Price times the lowest class rate among the rows active right now. It
            // returns -1 when that rate is not positive or the query fails.
            try
            {
                // '*' and '%' rows apply to every member type; with no member type only '*' rows
                // match.
                string where = " and (viptype_no in('*','%') or viptype_no=@viptype_no) and softid= " + softid.ToString();
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    where = " and Viptype_no='*'  and softid=@softid";
                }
                #region 类别折扣
                // A row is active when today lies between start_date and end_date, and the current
                // time as hh:mi text lies between start_time and end_time. It must also have
                // week_flag '0', or week_flag '1' with a '1' at position Tl.WeekDayInt of
                // week_str. Example: at 14:05:33, style 24 gives "14:05:33", and substring from 0
                // with length 6 keeps "14:05".
                string sql = "Select  isnull(min(zk_rate),1) from spec_clszk_result where getdate() between start_date  and end_date and substring(convert(varchar(100), getdate(),24),0,6) between start_time and end_time and use_flag='1'  and cls_no= @cls_no and (week_flag='0' or (week_flag='1' and substring(week_str," + Tl.WeekDayInt.ToString() + ", 1)='1'))" + where;
                // @softid is referenced only by the where text used when Vip_Type is empty;
                // otherwise softid is written into the text itself.
                SqlParameter[] parameters = {
                    new SqlParameter("@cls_no", Get_Item_Cls_no(softid, item_id) ?? string.Empty),
                    new SqlParameter("@viptype_no", Vip_Type ?? string.Empty),
                    new SqlParameter("@softid", softid)
                };
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql, parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If no row matches, isnull yields 1 and Price is returned as is. Example: on
                    // a price of 50 with rates 0.9 and 0.85, the minimum 0.85 gives 42.5.
                    decimal decZkRate = Utils.ToDecimal(dt.Rows[0][0]);
                    if (decZkRate > 0)
                    {
                        return Price * decZkRate;
                    }
                }
                return -1;
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取出品类别折扣出错:" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 获取商品特价或折扣
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="Price"></param>
        /// <param name="Vip_Type"></param>
        /// <returns></returns>
        public decimal Spec_Itemzk_Result(int softid, int item_id, decimal Price, string Vip_Type, string item_size,string unitType="A",decimal unit_factor=1)
        {
            // Returns the lowest promotional price among active rows for this item_id and
            // item_size, scaled by unit_factor for unit type B. It returns -1 when nothing matches
            // or the query fails.
            try
            {
                string where = " and (viptype_no in('*','%') or viptype_no=@viptype_no)  and softid= "+softid.ToString();
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    where = " and Viptype_no='*'  and softid=@softid";
                }
                #region 商品折扣
                // Each row yields zk_prc as a fixed price when zkprc_flag is '0', and otherwise
                // Price times zk_prc as a rate. Example: Price 20 with a fixed row of 15 and a
                // rate row of 0.7 gives 15 and 14, so min returns 14. The date, hh:mi time and
                // weekday checks match Spec_Clszk_Result.
                string sql = "Select min(case when zkprc_flag='0' then zk_prc else " + Price.ToString() + "*zk_prc end) from spec_itemzk_result  where getdate() between start_date  and end_date and substring(convert(varchar(100), getdate(),24),0,6) between start_time and end_time and use_flag='1'  and item_id=" + item_id.ToString() + " and item_size=@item_size and (week_flag='0' or (week_flag='1' and substring(week_str," + Tl.WeekDayInt.ToString() + ", 1)='1'))" + where;
                SqlParameter[] parameters = {
                    new SqlParameter("@item_size", item_size ?? string.Empty),
                    new SqlParameter("@viptype_no", Vip_Type ?? string.Empty),
                    new SqlParameter("@softid", softid)
                };
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql, parameters);
                // min() always returns one row, NULL when nothing matched, and -1 is returned
                // for it.
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value)
                {
                    // For unit type B with a factor above 1, the per-unit result is multiplied: 14
                    // with a factor of 6 gives 84. Any other unit type, or a factor of 1 or less,
                    // returns the value unchanged.
                    if (unitType == "B"&&unit_factor>1)
                    {
                        return Utils.ToDecimal(dt.Rows[0][0])*unit_factor;
                    }
                    else
                    {
                        return Utils.ToDecimal(dt.Rows[0][0]);
                    }

                }
                return -1;
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取出品特价/折扣出错:" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 获取满金额赠送促销结果
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="real_amt"></param>
        /// <param name="Vip_Type"></param>
        /// <returns></returns>
        public List<spec_amtgive_result> GetAllAmtGive(int softid, decimal real_amt, string Vip_Type)
        {
            // Holds the qualifying promotion sheets. If the first query throws, the catch returns
            // this still-empty list rather than null.
            List<spec_amtgive_result> listRes = new List<spec_amtgive_result>();//满足条件的单据
            try
            {
                #region 满金额赠送券
                string where = " and (viptype_no in('*','%') or viptype_no=@viptype_no)  and softid= " + softid.ToString();
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    where = " and Viptype_no='*'  and softid=@softid";
                }
                // Only rows whose amt threshold is at or below real_amt qualify, sorted by amt
                // descending so the highest threshold reached comes first. Example: real_amt 150
                // with thresholds 100, 200 and 50 returns the 100 and 50 rows in that order.
                string sql = "select * from spec_amtgive_result  where " + real_amt.ToString() + " >= amt and getdate() between start_date and end_date and substring(convert(varchar(100), getdate(),24),0,6) between start_time and end_time and use_flag = '1' and (week_flag = '0' or (week_flag = '1' and substring(week_str, " + Tl.WeekDayInt + ", 1) = '1'))" + where + " order by amt desc";
                SqlParameter[] parameters = { new SqlParameter("@viptype_no", Vip_Type ?? string.Empty), new SqlParameter("@softid", softid) };
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql, parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    listRes = JsonHelp.DataTableChangeList<spec_amtgive_result>(dt);
                    if (listRes != null && listRes.Count > 0)
                    {
                        List<string> listSheetNo = new List<string>();
                        for (int i = 0; i < listRes.Count; i++)
                        {
                            listSheetNo.Add(listRes[i].sheet_no);
                        }
                        #region 获取满足条件的赠送券
                        // Gift rows for all qualifying sheets are fetched in one query and then
                        // split per sheet by sheet_no.
                        List<spec_amtgive_give> listGive = GetAllAmtGiveInfo(softid, listSheetNo);
                        if (listGive != null && listGive.Count > 0)
                        {
                            for (int j = 0; j < listRes.Count; j++)
                            {
                                // FindAll runs inside each iteration, so j is the current index
                                // when the predicate is evaluated; each sheet receives only the
                                // gift rows that carry its own sheet_no.
                                listRes[j].listGive = listGive.FindAll(x => x.sheet_no == listRes[j].sheet_no);
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                return listRes;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取满金额赠送促销出错:" + ex.Message);
                return listRes;
            }
        }
        /// <summary>
        /// 获取满金额赠送促销赠送结果
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public List<spec_amtgive_give> GetAllAmtGiveInfo(int softid, List<string> sheet_no)
        {
            // Returned empty when sheet_no is null or empty, when nothing matches, or when the
            // query fails.
            List<spec_amtgive_give> list = new List<spec_amtgive_give>();
            try
            {
                if (sheet_no != null && sheet_no.Count > 0)
                {
                    #region
                    List<string> names = new List<string>();
                    List<SqlParameter> parameters = new List<SqlParameter>();
                    for (int i = 0; i < sheet_no.Count; i++)
                    {
                        // One parameter per sheet number builds the IN list; three numbers give
                        // "in(@sheet_no0,@sheet_no1,@sheet_no2)". A null entry is sent as an empty
                        // string.
                        names.Add("@sheet_no" + i.ToString());
                        parameters.Add(new SqlParameter("@sheet_no" + i.ToString(), sheet_no[i] ?? string.Empty));
                    }
                    string sheet_nos = string.Join(",", names);
                    string sql = "select * from spec_amtgive_give where sheet_no in(" + sheet_nos + ") and softid=" + softid.ToString();
                    DbHelper dal = new DbHelper(softid);
                    DataTable dt = dal.QueryTable(sql, parameters.ToArray());
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        list = JsonHelp.DataTableChangeList<spec_amtgive_give>(dt);
                    }
                    #endregion
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取满金额赠送促销赠送结果出错:" + ex.Message);
                return list;
            }
        }

        /// <summary>
        /// 金额促销券
        /// </summary>
        public spec_amtfree_result GetAmtFree(int softid, decimal real_amt, string Vip_Type)
        {
            // Stays null when no promotion qualifies; the catch also returns null.
            spec_amtfree_result modelRes = null;
            try
            {
                string where = " and (viptype_no in('*','%') or viptype_no=@viptype_no) and softid=" + softid.ToString();
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    where = " and Viptype_no='*'  and softid=@softid";
                }
                #region 满金额减现促销
                // Among rows with amt at or below real_amt, top 1 by free_amt descending picks the
                // largest reduction, not the highest threshold. Example: real_amt 120 with rows
                // (amt 100, free 10), (amt 50, free 5) and (amt 200, free 30) excludes the 200
                // row, so the free 10 row wins.
                string sql = "select top 1 * from spec_amtfree_result  where " + real_amt.ToString() + " >= amt and getdate() between start_date and end_date and substring(convert(varchar(100), getdate(),24),0,6) between start_time and end_time and use_flag = '1' and (week_flag = '0' or (week_flag = '1' and substring(week_str, " + Tl.WeekDayInt.ToString() + ", 1) = '1'))" + where + " order by free_amt desc";
                SqlParameter[] parameters = { new SqlParameter("@viptype_no", Vip_Type ?? string.Empty), new SqlParameter("@softid", softid) };
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql, parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<spec_amtfree_result> listRes = JsonHelp.DataTableChangeList<spec_amtfree_result>(dt);
                    if (listRes != null && listRes.Count > 0)
                    {
                        modelRes = listRes[0];
                    }
                }
                #endregion
                return modelRes;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取满金额减现促销出错:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获取时价改价
        /// </summary>
        public decimal Spec_CurrentPrice_Result(int softid, int item_id, string item_size, string sale_way, string dr_flag)
        {
            // Returns one price column from the first active current-price row for the item and
            // size. It returns -1 when no row is active or the query fails.
            try
            {
                #region 时价改价
                // isnull maps a NULL item_size to '', so such rows match a null or empty item_size
                // argument. Activity here is only the start_time to end_time window, with no
                // weekday or time-of-day check.
                string sql = "select * from spec_currentprice_result  where  getdate() between start_time  and end_time and isnull(item_size,'')=@item_size and item_id= " + item_id.ToString() + " and softid=" + softid.ToString();
                SqlParameter[] parameters = { new SqlParameter("@item_size", item_size ?? string.Empty) };
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql, parameters);
                // Only Rows[0] is read and the query sets no order, so with several active rows
                // the database decides which one is used.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // 0.堂食 1.外卖
                    if (dr_flag == "0")
                    {
                        #region 堂食
                        // A sale_way of "01" selects the member price column; any other sale_way
                        // uses the plain price.
                        if (sale_way == "01")
                        {
                            return Utils.ToDecimal(dt.Rows[0]["viphouse_prc"]);
                        }
                        else
                        {
                            return Utils.ToDecimal(dt.Rows[0]["house_prc"]);
                        }
                        #endregion
                    }
                    else
                    {
                        #region 外卖
                        // Every dr_flag other than "0" reaches this branch, not just "1".
                        if (sale_way == "01")
                        {
                            return Utils.ToDecimal(dt.Rows[0]["vipdesk_prc"]);
                        }
                        else
                        {
                            return Utils.ToDecimal(dt.Rows[0]["sale_prc"]);
                        }
                        #endregion
                    }
                }
                return -1;
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取时价改价出错:" + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 获取商品类别
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public string Get_Item_Cls_no(int softid, int item_id)
        {
            // Returns cls_no from the item's bi_item row, or an empty string when there is no row
            // or the query fails. The discount methods then query rates for that empty class.
            try
            {
                #region 商品类别
                string sql = " select cls_no from bi_item where item_id='" + item_id.ToString() + "'  and softid=" + softid.ToString();
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return Utils.ToStringEx(dt.Rows[0]["cls_no"]);
                }
                return string.Empty;
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取商品类别出错:" + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 判断是否时价菜
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public bool ISCurrentPrice(int softid,int item_id)
        {
            // True when a bi_item row for the item has currentprc_flag '1'.
            try
            {
                #region 时价菜
                string sql = " select * from bi_item where item_id='" + item_id.ToString() + "' and currentprc_flag='1' and softid=" + softid.ToString();
                DbHelper dal = new DbHelper(softid);
                DataTable dt = dal.QueryTable(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
                #endregion
            }
            catch (Exception ex)
            {
                // A failed lookup is logged and reported as true, so the item is then treated as a
                // current-price item.
                Log.WriteLog(typeof(DalPromotionCalculation), "获取商品是否是时价菜出错:" + ex.Message);
                return true;
            }
        }



    }
}
