/*
 * Reads point-of-sale pricing data from SQL Server: item special prices, member type settings,
 * store-wide discounts and per-size base prices. Every query is filtered by softid and runs
 * through a DbHelper built for that same softid. The special-price and discount queries bind one
 * date value to both ends of a date test and one time value to both ends of a time test, so only
 * rows whose validity window covers that single moment match. Turning rows into bi_sizeParam
 * models is left to DataRowToModel and ToAllModel, inherited from PosPriceCommon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
    /// <summary>
    /// 特价数据库访问
    /// </summary>
    public class DalPosPrice : PosPriceCommon, MILELOR.Food.DAL.Interface.ItemInfo.IDalPosPrice
    {
        /// <summary>
        /// 查询特价信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetunTypePosSalePrice(SalePriceParam param)
        {
            StringBuilder strSql = new StringBuilder();

            DateTime now = DateTime.Now;
            string sheet_no = string.Empty;
            string unit_type = string.Empty;
            string viptype_no = string.Empty;
            // Starts as the ordinary special-price sheet type and is switched to the member type
            // further down when a member type number is given.
            string sheet_type = "PS";//普通特价标志
            string memo = string.Empty;
            strSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral from pos_specresult");
            // Rows whose branch_no is '*' apply to every branch, so they match alongside the rows
            // stored for the requested branch.
            strSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
            strSql.Append(" and unit_type=@unit_type");
            strSql.Append(" and display_flag='1'");
            strSql.Append(" and sheet_type=@sheet_type and item_id=@item_id");
            // The size filter is added only when a size is given, so an empty size matches special
            // prices for every size of the item.
            if (!string.IsNullOrEmpty(param.item_size))
            {
                strSql.Append(" and item_size=@item_size");
            }
            // Both parameters receive the same value, so this reads as: the row's start_date is on
            // or before that date and its end_date is on or after it.
            strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
            strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
            // With a member type, rows whose vip_type is the literal '%' apply to all member
            // types, because this is an equality test and not LIKE. Without a member type, no
            // vip_type filter is added and the sheet type stays the ordinary one.
            if (!string.IsNullOrEmpty(param.viptype_no))
            {
                strSql.Append(" and (vip_type='%' or vip_type=@vip_type)");
                sheet_type = "PV";//会员特价标志
            }
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int),                    
                    new SqlParameter("@start_date", SqlDbType.DateTime),
                    new SqlParameter("@end_date", SqlDbType.DateTime),
                    new SqlParameter("@start_time", SqlDbType.VarChar,10),
                    new SqlParameter("@end_time", SqlDbType.VarChar,10),
					new SqlParameter("@sheet_type", SqlDbType.VarChar,2),
                    new SqlParameter("@unit_type", SqlDbType.VarChar,1),
                    new SqlParameter("@item_size", SqlDbType.VarChar,30),
                    new SqlParameter("@vip_type", SqlDbType.VarChar),
                     };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.BranchNo;
            parameters[2].Value = param.item_id;
            parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            parameters[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            // Both time parameters also get one value, so that value must lie between the row's
            // start_time and end_time for the row to match.
            parameters[5].Value = DateTimeEx.GetNowLongTime;
            parameters[6].Value = DateTimeEx.GetNowLongTime;
            // This is assigned after the member check so that the switched sheet type is the one
            // actually sent.
            parameters[7].Value = sheet_type;
            parameters[8].Value = param.unitType;
            parameters[9].Value = param.item_size;
            // A null member type is sent as an empty string.
            parameters[10].Value = param.viptype_no ?? string.Empty;
            // Each call builds its own DbHelper for the softid and hands the matching rows back as
            // a DataTable for the caller to read.
            DbHelper dbHelper = new DbHelper(param.softid);
            return dbHelper.QueryTable(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Looks up the points flag, sale way and discount of one member type. The table comes back
        /// without rows when that type number is not defined for the softid.
        /// </summary>
        public DataTable GetVipType(int softid, string viptype_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Is_integral,sale_way,discount from vip_typeinfo");
            strSql.Append(" where softid=@softid and viptype_no=@viptype_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@viptype_no", SqlDbType.VarChar,20)			};
            parameters[0].Value = softid;
            parameters[1].Value = viptype_no;
            DbHelper dbHelper = new DbHelper(softid);
            return dbHelper.QueryTable(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 查询所有的折扣
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetAllZKPrice(SalePriceParam param)
        {
            StringBuilder strSql = new StringBuilder();
            // Store-wide discounts must match the branch exactly; unlike the special-price query,
            // no '*' row is accepted.
            strSql.Append("SELECT zk_rate,is_integral  FROM  pos_allzk  ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no");
            strSql.Append(" and display_flag='1'");
            strSql.Append(" and start_date<=@start_date and @end_date<=end_date");
            strSql.Append(" and start_time<=@start_time and @end_time<=end_time");
            // Ascending order puts the smallest zk_rate first; for example, rates 0.9 and 0.8 come
            // back as 0.8 then 0.9.
            strSql.Append(" order by zk_rate");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar),
                    new SqlParameter("@start_date", SqlDbType.VarChar),
                    new SqlParameter("@end_date", SqlDbType.VarChar),
                    new SqlParameter("@start_time", SqlDbType.VarChar),
                    new SqlParameter("@end_time", SqlDbType.VarChar)
                     };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.BranchNo;
            // This uses the same single-moment window test as the special-price query: one date
            // for both date bounds and one time for both time bounds.
            parameters[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            parameters[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            parameters[4].Value = DateTimeEx.GetNowLongTime;
            parameters[5].Value = DateTimeEx.GetNowLongTime;
            DbHelper dbHelper = new DbHelper(param.softid);
            return dbHelper.QueryTable(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 查询SIZE原价信息
        /// </summary>
        public bi_sizeParam GetSizePrice(int softid, int item_id, string item_size)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid, item_id, item_size, sale_prc, vipdesk_prc, house_prc, viphouse_prc from bi_size ");
            strSql.Append(" where  ");
            strSql.Append(" softid=@softid and item_id=@item_id and item_size=@item_size ");
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@item_id", SqlDbType.Int),
                    new SqlParameter("@item_size", SqlDbType.VarChar,30)
                                        };

            parameters[0].Value = softid;
            parameters[1].Value = item_id;
            parameters[2].Value = item_size;

            DataTable dt;
            DbHelper dbHelper = new DbHelper(softid);
            dt = dbHelper.QueryTable(strSql.ToString(), parameters);
            // Only the first row is mapped. Null means there is no base price row for that item
            // and size.
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// 查询SIZE原价信息
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_sizeParam> GetAllSizePrice(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid, item_id, item_size, sale_prc, vipdesk_prc, house_prc, viphouse_prc from bi_size ");
            strSql.Append(" where  ");
            strSql.Append(" softid=@softid  ");
            SqlParameter[] parameters = {
                    new SqlParameter("@softid", SqlDbType.Int)
                                        };

            parameters[0].Value = softid;

            DataTable dt;
            DbHelper dbHelper = new DbHelper(softid);
            dt = dbHelper.QueryTable(strSql.ToString(), parameters);
            // The method returns an empty list, never null, when the softid has no size rows.
            List<bi_sizeParam> items = new List<bi_sizeParam>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    items.Add(DataRowToModel(dt.Rows[i]));
                }
            }
            return items;
        }
        /// <summary>
        /// 获取REDIS需要的数据
        /// </summary>
        public List<bi_sizeParam> GetRedisData(int softid)
        {
            List<bi_sizeParam> result = new List<bi_sizeParam>();
            try
            {
                // Errors are logged and rethrown, so a failure is not taken for having no data.
                string sql = string.Format("select * from bi_size where softid={0}",softid);
                DataTable dt = new DbHelper(softid).QueryTable(sql);
                // Every column of every row is mapped through the inherited ToAllModel.
                return this.ToAllModel(dt);
            }
            catch (Exception err)
            {
                Log.WriteLog(this.GetType(), err);
                throw;
            }
            return result;
        }
    }
}
