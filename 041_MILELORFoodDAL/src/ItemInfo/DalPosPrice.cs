/*
 * Looks up prices for the POS: special prices by unit type from pos_specresult, VIP type settings
 * from vip_typeinfo, whole-order discount rates from pos_allzk and per-size prices from bi_size.
 * The promotion queries bind today's date and the current time, so only rows whose ranges cover
 * that moment come back. The size lookups read through the redis field when StaticModel.isRedis
 * and StaticModel.IsLoadRedis are both set, and query MySQL otherwise. GetRedisData always reads a
 * softid's bi_size rows from MySQL and maps them with ToAllModel.
 */
using System;
using System.Collections.Generic; 
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL.Interface.ItemInfo;
using MySql.Data.MySqlClient;


namespace MILELOR.Food.DAL.ItemInfo
{
    public class DalPosPrice : PosPriceCommon, IDalPosPrice
    {
        /// <summary>
        /// One cache reader per instance, used only by the two size-price lookups.
        /// </summary>
        private readonly LoadRedis redis = new LoadRedis();

        /// <summary>
        /// 获取商品计量方式的特价信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetunTypePosSalePrice(SalePriceParam param)
        {
            StringBuilder sbSql = new StringBuilder();

            // Starts as PS and becomes PV when a VIP type number is given.
            string sheetType = "PS";


            sbSql.Append("select sheet_no,prc_zk,prc_zkrate,unit_type,is_integral from pos_specresult");
            // Rows whose branch_no is '*' are returned together with rows for the caller's own
            // branch.
            sbSql.Append(" where softid=@softid and (branch_no=@branch_no or branch_no='*')");
            sbSql.Append(" and unit_type=@unit_type");
            sbSql.Append(" and display_flag='1'");
            sbSql.Append(" and sheet_type=@sheet_type and item_id=@item_id");
            // The size condition is added only for a non-empty item_size; otherwise rows of every
            // size match.
            if (!string.IsNullOrEmpty(param.item_size))
            {
                sbSql.Append(" and item_size=@item_size");
            }
            // Date and time are checked separately. Both date parameters get today's date and both
            // time parameters get the current time, so a row passes only if its date range covers
            // today and its time range covers the time of day. At 14:30, a row running 09:00 to
            // 18:00 on dates that include today matches, while one ending at 12:00 does not.
            sbSql.Append(" and start_date<=@start_date and @end_date<=end_date");
            sbSql.Append(" and start_time<=@start_time and @end_time<=end_time");

            if (!string.IsNullOrEmpty(param.viptype_no))
            {
                // '%' is compared with = here, not LIKE, so only rows holding exactly '%' or
                // exactly the given type match.
                sbSql.Append(" and (vip_type='%' or vip_type=@viptype_no)");
                sheetType = "PV";
            }
            MySqlParameter[] arrParam = new MySqlParameter[] {
                new MySqlParameter("@softid",MySqlDbType.Int32),
                new MySqlParameter("@branch_no",MySqlDbType.String),
                new MySqlParameter("@item_id",MySqlDbType.String),
                new MySqlParameter("@start_date",MySqlDbType.String),
                new MySqlParameter("@end_date",MySqlDbType.String),
                new MySqlParameter("@start_time",MySqlDbType.String),
                new MySqlParameter("@end_time",MySqlDbType.String),
                new MySqlParameter("@sheet_type",MySqlDbType.String),
                new MySqlParameter("@unit_type",MySqlDbType.String),
                new MySqlParameter("@item_size",MySqlDbType.String),
                new MySqlParameter("@viptype_no",MySqlDbType.String)
            };

            // All eleven parameters are bound on every call; item_size and viptype_no are read
            // only when their clauses were added above.
            arrParam[0].Value = param.softid;
            arrParam[1].Value = param.BranchNo;
            arrParam[2].Value = param.item_id;
            arrParam[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            arrParam[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            arrParam[5].Value = DateTimeEx.GetNowLongTime;
            arrParam[6].Value = DateTimeEx.GetNowLongTime;
            arrParam[7].Value = sheetType;
            arrParam[8].Value = param.unitType;
            arrParam[9].Value = param.item_size;
            arrParam[10].Value = param.viptype_no;
            return DBHelperMySQL.QueryTable(sbSql.ToString(), arrParam);
        }

        /// <summary>
        /// 获取会员价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="viptype_no"></param>
        /// <returns></returns>
        public DataTable GetVipType(int softid, string viptype_no)
        {
            // Returns the raw rows for one VIP type without mapping; an unknown type matches no
            // rows.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select Is_integral,sale_way,discount from vip_typeinfo");
            sbSql.Append(" where softid=@softid and viptype_no=@viptype_no");
            MySqlParameter[] arrParam = new MySqlParameter[] { 
                new MySqlParameter("@softid",MySqlDbType.Int32)
            ,new MySqlParameter("@viptype_no",MySqlDbType.VarChar,20)
            };
            arrParam[0].Value = softid;
            arrParam[1].Value = viptype_no;
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(sbSql), arrParam);
        }

        /// <summary>
        /// 获取总单折扣的所有折扣率
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetAllZKPrice(SalePriceParam param)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT zk_rate,is_integral  FROM  pos_allzk  ");
            // Only the exact branch_no matches here, unlike the special-price query, and rows come
            // back by zk_rate ascending, smallest rate first.
            sbSql.Append(" where softid=@softid and branch_no=@branch_no");
            sbSql.Append(" and display_flag='1'");
            sbSql.Append(" and start_date<=@start_date and @end_date<=end_date");
            sbSql.Append(" and start_time<=@start_time and @end_time<=end_time");
            sbSql.Append(" order by zk_rate");
            MySqlParameter[] arrParam = new MySqlParameter[] {
                new MySqlParameter("@softid",MySqlDbType.Int32),
                new MySqlParameter("@branch_no",MySqlDbType.String),
                new MySqlParameter("@start_date",MySqlDbType.String),
                new MySqlParameter("@end_date",MySqlDbType.String),
                new MySqlParameter("@start_time",MySqlDbType.String),
                new MySqlParameter("@end_time",MySqlDbType.String),
            };

            arrParam[0].Value = param.softid;
            arrParam[1].Value = param.BranchNo;
            arrParam[2].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            arrParam[3].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
            arrParam[4].Value = DateTimeEx.GetNowLongTime;
            arrParam[5].Value = DateTimeEx.GetNowLongTime;
            return DBHelperMySQL.QueryTable(sbSql.ToString(), arrParam);
        }

        /// <summary>
        /// 特指按规格的价格
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="item_size"></param>
        /// <returns></returns>
        public bi_sizeParam GetSizePrice(int softid, int item_id, string item_size)
        {
            /* 优化redis */
            if (StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                try
                {
                    // The cache match uses item_id and item_size only; softid is not part of it,
                    // and the first hit is returned.
                    Func<bi_sizeParam, bool> precate = p => p.item_id == item_id && p.item_size == item_size;
                    IEnumerable<bi_sizeParam> lst = redis.Search(precate);
                    if ((null != lst) && lst.Count() > 0)
                    {
                        return lst.FirstOrDefault();
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    // On the cache path an error is logged and null is returned without trying
                    // MySQL, so null means either no match or a failed search.
                    Log.WriteLog(GetType(), ex);
                }
                return null;
            }
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select softid, item_id, item_size, sale_prc, vipdesk_prc, house_prc, viphouse_prc from bi_size ");
            sbSql.Append(" where  ");
            sbSql.Append(" softid=@softid and item_id=@item_id and item_size=@item_size ");

            MySqlParameter[] arrParam = new MySqlParameter[] {
                new MySqlParameter("@softid",MySqlDbType.Int32,4) 
               ,new MySqlParameter("@item_id",MySqlDbType.Int32,4),
                new MySqlParameter("@item_size",MySqlDbType.VarChar,30)
            };
            arrParam[0].Value = softid;
            arrParam[1].Value = item_id;
            arrParam[2].Value = item_size;

            // Only the first matching row is mapped; the method returns null when there is none.
            DataTable dts = DBHelperMySQL.QueryTable(sbSql.ToString(), arrParam);
            if ((null != dts) && dts.Rows.Count > 0)
            {
                return this.DataRowToModel(dts.Rows[0]);
            }
            return null;
        }

        /// <summary>
        /// 特指按规格的价格
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_sizeParam> GetAllSizePrice(int softid)
        {
            #region
            if (StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                // Stays empty if Get_Size throws, so a cache error reaches the caller as an empty
                // list.
                List<bi_sizeParam> posList = new List<bi_sizeParam>();
                try
                {
                    posList = redis.Get_Size();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
                return posList;
            }
            #endregion
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select softid, item_id, item_size, sale_prc, vipdesk_prc, house_prc, viphouse_prc from bi_size ");
            sbSql.Append(" where  ");
            sbSql.Append(" softid=@softid  ");
            MySqlParameter[] arrParam = new MySqlParameter[] {
                new MySqlParameter("@softid",MySqlDbType.Int32,4)
            };
            arrParam[0].Value = softid;

            DataTable dts = DBHelperMySQL.QueryTable(sbSql.ToString(), arrParam);
            List<bi_sizeParam> PList = new List<bi_sizeParam>();
            // Each row is mapped with DataRowToModel; no rows give an empty list, so this path
            // never returns null.
            if ((null != dts) && dts.Rows.Count > 0)
            {
                for (int i = 0; i < dts.Rows.Count; i++)
                {
                    PList.Add(this.DataRowToModel(dts.Rows[i]));
                }
            }
            return PList;
        }

        /// <summary>
        /// 缓存数据到Redis
        /// </summary>
        /// <returns></returns>
        public List<bi_sizeParam> GetRedisData(int softid)
        {
            // Errors are logged and rethrown, so a failure is not taken for having no data.
            List<bi_sizeParam> posList = new List<bi_sizeParam>();
            try
            {
                // Selects every column of bi_size, unlike the size-price queries, and maps them
                // through ToAllModel.
                DataTable dts = DBHelperMySQL.QueryTable(string.Format("select * from bi_size where softid={0}", softid));
                return this.ToAllModel(dts);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw;
            }
            return posList;
        }
    }
}
