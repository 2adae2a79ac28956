/*
 * Computes promotional prices and promotion rules for a dish by querying MySQL tables directly:
 * member-day discounts, category discounts, item specials, spend-threshold gifts, spend-threshold
 * cash reductions and market-price overrides. Each price method returns the adjusted price, or -1
 * when no rule applies or the query throws, after logging the exception. The member-day and
 * category methods first call Get_Item_Cls_no to find the dish's category. The category, item,
 * gift and cash-off queries share the same filters: an active flag, a date range, an HH:mm time
 * window, an optional weekday mask and a member-type clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.PromotionModule;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PromotionModuleModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.PromotionModule
{
    /// <summary>
    /// Holds no fields, so each call works only from its arguments and fresh query results.
    /// </summary>
    public class DalPromotionCalculation : IDalPromotionCalculation
    {
        /// <summary>
        /// 转义拼接到SQL中的文本
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null and empty strings come back as they are; other text goes through
            // MySqlHelper.EscapeString, so quotes inside a value placed between single quotes in
            // the SQL text do not end the literal.
            return string.IsNullOrEmpty(value) ? value : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        #region 获取会员日折扣值

        public decimal VipDayDiscount(int softid, int item_id, decimal Price)
        {
            try
            {
                // Only the first active master row is read; its day_str holds days of the month
                // separated by commas.
                DataTable dtMaster = DBHelperMySQL.QueryTable("select * from spec_vipzk_master where use_flag=1");//会员日特价主表
                //判断是否启用会员日
                if (dtMaster != null && dtMaster.Rows.Count > 0)
                {
                    string[] arrTemp = dtMaster.Rows[0]["day_str"].ToStringEx().Split(',');
                    // Entries are matched as whole strings against today's day of month, so a
                    // day_str of "1,15,28" matches on the 15th, while a space after a comma stops
                    // that entry from matching.
                    if (arrTemp.Length > 0 && arrTemp.Contains(DateTime.Now.Day.ToStringEx()))
                    {
                        // The smallest rate among the category's detail rows wins; ifnull turns no
                        // matching row into 1, so the price comes back unchanged rather than as
                        // -1.
                        dtMaster = DBHelperMySQL.QueryTable(string.Format(@"Select ifnull(min(zk_rate),1) from spec_vipzk_detail where cls_no  = '{0}'", EscapeSql(Get_Item_Cls_no(softid, item_id))));
                        if (dtMaster != null && dtMaster.Rows.Count > 0)
                        {
                            decimal dec_Zk_Rate = dtMaster.Rows[0][0].ToDecimal();//折扣率
                            if (dec_Zk_Rate > 0)
                            {
                                // Price 50 with rate 0.8 gives 40.
                                return Price * dec_Zk_Rate;
                            }
                        }
                    }


                }

                // -1 means member day is off, today is not listed, or the rate is zero or less,
                // and callers must tell it apart from a real price.
                return -1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "计算会员日折扣值出错:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region 获取出品类别的结果
        /// <summary>
        /// 获取出品类别的结果
        /// </summary>
        /// <param name="softid">商家序号</param>
        /// <param name="item_id">菜品编号</param>
        /// <param name="Price">单价</param>
        /// <param name="Vip_Type">会员类型</param>
        /// <returns></returns>
        public decimal Spec_Clszk_Result(int softid, int item_id, decimal Price, string Vip_Type)
        {
            try
            { 
                #region 会员类型数据

                // With a member type, rows for '*', '%' and that exact type apply; with none, only
                // '*' rows apply, so '%' rows reach every member type but not non-members.
                string str_SqlVipType = " and (viptype_no in('*','%') or viptype_no='" + EscapeSql(Vip_Type) + "') ";
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    str_SqlVipType = " and Viptype_no='*'  ";
                }
                #endregion

                //类别折扣
                DataTable dt_Cls = DBHelperMySQL.QueryTable("Select  ifnull(min(zk_rate),1) from spec_clszk_result where curdate() between start_date  and end_date and DATE_FORMAT(now(),'%H:%i') between start_time and end_time and use_flag='1'  and cls_no= '" + EscapeSql(Get_Item_Cls_no(softid, item_id)) + "' and (week_flag='0' or (week_flag='1' and substring(week_str," + Tl.WeekDayInt.ToString() + ", 1)='1'))" + str_SqlVipType);
                // The query keeps rows whose date range covers today, whose HH:mm window holds the
                // current time (compared as text), and, when week_flag is '1', whose week_str has
                // '1' at the 1-based position Tl.WeekDayInt; the lowest rate is taken, and no
                // match yields 1.
                if (dt_Cls != null && dt_Cls.Rows.Count > 0)
                {
                    decimal dec_Zk_Rate = dt_Cls.Rows[0][0].ToDecimal();//折扣率

                    if (dec_Zk_Rate > 0)
                    {
                        // Price 20 with matching rates 0.9 and 0.85 gives 17.
                        return Price * dec_Zk_Rate;
                    }
                }
                return -1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取出品类别折扣出错:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region 获取出品的结果
        /// <summary>
        /// 获取出品的结果
        /// </summary>
        /// <param name="softid">商家序号</param>
        /// <param name="item_id">菜品编号</param>
        /// <param name="Price">单价</param>
        /// <param name="Vip_Type">会员类型</param>
        /// <param name="item_size">菜品规格编号</param>
        /// <returns></returns>
        public decimal Spec_Itemzk_Result(int softid, int item_id, decimal Price, string Vip_Type, string item_size, string unitType = "A", decimal unit_factor = 1)
        {
            try
            {
                #region 会员类型数据

                string str_SqlVipType = " and (viptype_no in('*','%') or viptype_no='" + EscapeSql(Vip_Type) + "') ";
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    str_SqlVipType = " and Viptype_no='*'  ";
                }
                #endregion

                //出品特价/折扣
                DataTable dt_Cls = DBHelperMySQL.QueryTable("Select min(case when zkprc_flag='0' then zk_prc else " + Price.ToString() + "*zk_prc end) from spec_itemzk_result  where curdate() between start_date  and end_date and DATE_FORMAT(now(),'%H:%i') between start_time and end_time and use_flag='1'  and item_id=" + item_id + " and item_size='" + EscapeSql(item_size) + "' and (week_flag='0' or (week_flag='1' and substring(week_str," + Tl.WeekDayInt.ToString() + ", 1)='1'))" + str_SqlVipType);
                // An aggregate always returns one row, so with no match the value is SQL NULL and
                // -1 is returned.
                if (dt_Cls != null && dt_Cls.Rows.Count > 0 && dt_Cls.Rows[0][0] != DBNull.Value)
                {
                    // In the case expression, zkprc_flag '0' rows give zk_prc as a fixed price and
                    // other rows give Price*zk_prc; min picks the cheapest, so Price 30 with a
                    // fixed 25 and a 0.9 rate gives min(25, 27) = 25. For unit type B with a
                    // factor above 1 the result is scaled, so 25 with factor 2 returns 50.
                    if (unitType == "B" && unit_factor > 1)
                    {
                        return dt_Cls.Rows[0][0].ToDecimal() * unit_factor;
                    }
                    return dt_Cls.Rows[0][0].ToDecimal();
                }
                return -1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取出品特价/折扣出错:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region 获取满金额赠送促销列表结果
        /// <summary>
        /// 获取满金额赠送促销列表结果
        /// </summary>
        /// <param name="softid">商家编号</param>
        /// <param name="real_amt">消费金额</param>
        /// <param name="Vip_Type">会员类型</param>
        /// <returns></returns>
        public List<spec_amtgive_result> GetAllAmtGive(int softid, decimal real_amt, string Vip_Type)
        {
            List<MILELOR.Food.Model.PromotionModuleModel.spec_amtgive_result> List = new List<spec_amtgive_result>();
            try
            {
                #region 会员类型数据

                string str_SqlVipType = " and (viptype_no in('*','%') or viptype_no='" + EscapeSql(Vip_Type) + "') ";
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    str_SqlVipType = " and Viptype_no='*'  ";
                }
                #endregion

                // Every rule whose threshold amt the spend reaches is returned, highest threshold
                // first; a spend of 120 with rules at 50, 100 and 150 yields the 100 and 50 rules
                // in that order.
                DataTable dt_Result = DBHelperMySQL.QueryTable("select * from spec_amtgive_result  where " + real_amt.ToString() + " >= amt and curdate() between start_date and end_date and DATE_FORMAT(now(),'%H:%i') between start_time and end_time and use_flag = '1' and (week_flag = '0' or (week_flag = '1' and substring(week_str, " + Tl.WeekDayInt.ToString() + ", 1) = '1'))" + str_SqlVipType + " order by amt desc");
                if (dt_Result != null && dt_Result.Rows.Count > 0)
                {
                    List = dt_Result.DataTableChangeList<spec_amtgive_result>();
                    if (List != null && List.Count > 0)
                    {
                        List<string> sheetList = new List<string>();
                        for (int i = 0; i < List.Count; i++)
                        {
                            sheetList.Add(List[i].sheet_no);
                        }

                        // Gift lines for all matched rules are fetched in one query, then split
                        // back per rule by sheet_no.
                        List<MILELOR.Food.Model.PromotionModuleModel.spec_amtgive_give> GiveList = GetAllAmtGiveInfo(softid, sheetList);
                        if (GiveList != null && GiveList.Count > 0)
                        {
                            for (int i = 0; i < List.Count; i++)
                            {
                                // Runs only when gift lines came back; a rule with none of its own
                                // then gets an empty list.
                                List[i].listGive = GiveList.FindAll(x => x.sheet_no == List[i].sheet_no);
                            }
                        }
                    }
                }
                return List;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取满金额赠送促销出错:" + ex.Message);
                // Returns whatever was built before the failure, which may be the rule list
                // without gift lines attached.
                return List;
            }
        }
        #endregion

        #region 获取满金额赠送促销详情列表结果

        /// <summary>
        /// 获取满金额赠送促销详情列表结果
        /// </summary>
        /// <param name="softid">商家编号</param>
        /// <param name="sheet_no">促销编号集合</param>
        /// <returns></returns>
        public List<spec_amtgive_give> GetAllAmtGiveInfo(int softid, List<string> sheet_no)
        {
            List<spec_amtgive_give> list = new List<spec_amtgive_give>();
            try
            {
                // A null or empty list skips the query and returns an empty list.
                if (sheet_no != null && sheet_no.Count > 0)
                {
                    #region 拼接数据

                    string Str_InSqlSheet = string.Empty;
                    for (int i = 0; i < sheet_no.Count; i++)
                    {
                        Str_InSqlSheet = Str_InSqlSheet + "'" + EscapeSql(sheet_no[i]) + "',";
                    }
                    // Drops the trailing comma, so S1 and S2 become 'S1','S2'.
                    Str_InSqlSheet = Str_InSqlSheet.Substring(0, Str_InSqlSheet.Length - 1);

                    #endregion

                    DataTable dt_Result = DBHelperMySQL.QueryTable("select * from spec_amtgive_give where sheet_no in(" + Str_InSqlSheet + ")");
                    if (dt_Result != null && dt_Result.Rows.Count > 0)
                    {
                        list = dt_Result.DataTableChangeList<spec_amtgive_give>();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取满金额赠送促销赠送结果出错:" + ex.Message);
                return list;
            }
        }

        #endregion

        #region 获取满金额减现促销

        public spec_amtfree_result GetAmtFree(int softid, decimal real_amt, string Vip_Type)
        {
            spec_amtfree_result specInfo = null;
            try
            {
                #region 会员类型数据

                string str_SqlVipType = " and (viptype_no in('*','%') or viptype_no='" + EscapeSql(Vip_Type) + "') ";
                if (string.IsNullOrEmpty(Vip_Type))
                {
                    str_SqlVipType = " and Viptype_no='*'  ";
                }
                #endregion

                // Of the rules whose threshold the spend reaches, only the one with the largest
                // free_amt is kept; a spend of 120 with a 50-threshold rule freeing 10 and a
                // 100-threshold rule freeing 30 picks the 30 reduction.
                DataTable dt_Result = DBHelperMySQL.QueryTable("select  * from spec_amtfree_result  where " + real_amt.ToString() + " >= amt and curdate() between start_date and end_date and DATE_FORMAT(now(),'%H:%i') between start_time and end_time and use_flag = '1' and (week_flag = '0' or (week_flag = '1' and substring(week_str, " + Tl.WeekDayInt.ToString() + ", 1) = '1'))" + str_SqlVipType + " order by free_amt desc limit 1 ");
                if (dt_Result != null && dt_Result.Rows.Count > 0)
                {
                    List<spec_amtfree_result> List = dt_Result.DataTableChangeList<spec_amtfree_result>();
                    if (List != null && List.Count > 0)
                    {
                        specInfo = List[0];
                    }
                }
                // null means no rule matched; a failure also returns null.
                return specInfo;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取满金额减现促销出错:" + ex.Message);
                return null;
            }
        }

        #endregion

        #region 获取商品时价菜改价

        public decimal Spec_CurrentPrice_Result(int softid, int item_id, string item_size, string sale_way, string dr_flag)
        {
            try
            {
                // Dates are compared by day only, and ifnull lets an empty item_size match rows
                // whose size is null. With several matching rows the first one returned is used,
                // as the query sets no order.
                DataTable dt = DBHelperMySQL.QueryTable("select * from spec_currentprice_result  where  curdate() between start_time  and end_time and ifnull(item_size,'')='" + EscapeSql(item_size) + "' and item_id= " + item_id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    //非免座时，如果做法修改，重新计算
                    if (dr_flag == "0")
                    {
                        // sale_way "01" picks the VIP column of each price pair.
                        if (sale_way == "01")
                        {
                            return dt.Rows[0]["viphouse_prc"].ToDecimal();
                        }
                        return dt.Rows[0]["house_prc"].ToDecimal();
                    }
                    else
                    {
                        if (sale_way == "01")
                        {
                            return dt.Rows[0]["vipdesk_prc"].ToDecimal();
                        }
                        else
                        {
                            return dt.Rows[0]["sale_prc"].ToDecimal();
                        }
                    }
                }
                // -1 when the item has no market-price row covering today.
                return -1;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取时价改价出错:" + ex.Message);
                return -1;
            }
        }

        #endregion

        #region 获取菜品类别编号
        /// <summary>
        /// 根据菜品编码获取出品类别
        /// </summary>
        /// <param name="softid">商家序号</param>
        /// <param name="item_id">菜品编码</param>
        /// <returns></returns>
        public string Get_Item_Cls_no(int softid, int item_id)
        {
            try
            {
                // An empty string comes back when the item has no row or the lookup throws, so the
                // category queries then match only rows with cls_no equal to ''.
                DataTable dt_Cls = DBHelperMySQL.QueryTable(" select cls_no from bi_item where item_id='" + item_id + "' ");
                if (dt_Cls != null && dt_Cls.Rows.Count > 0)
                {
                    return dt_Cls.Rows[0]["cls_no"].ToStringEx();
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取商品类别出错:" + ex.Message);
                return string.Empty;
            }
        }

        #endregion

        #region 判断商品是否是时价菜
        /// <summary>
        /// 获取菜品是否是时价菜
        /// </summary>
        /// <param name="softid">商家序号</param>
        /// <param name="item_id">菜品编码</param>
        /// <returns></returns>
        public bool ISCurrentPrice(int softid, int item_id)
        {
            try
            {
                DataTable dt_Cls = DBHelperMySQL.QueryTable(" select * from bi_item where item_id='" + item_id + "' and currentprc_flag='1' ");
                if (dt_Cls != null && dt_Cls.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalPromotionCalculation), "获取商品是否是时价菜出错:" + ex.Message);
                // A failed lookup answers true, so callers then handle the item as market-priced.
                return true;
            }
        }
        #endregion
    }
}
