/*
 * Selects VIP points rules from vip_integralrule and vip_integraldou in the local POS SQLite
 * database for an enterprise, branch, member type, category or brand and the current date. The
 * rate lookups gather candidate rows by rule_type ('01' category and '02' brand, plus '00' in
 * GetIntegralRule), keep only rates above zero and return just the lowest. The doubling lookups
 * (vip_integraldou, and rule types '03'/'04') return just the highest. Every query opens its own
 * DbHelperSQLite, and the branch and member-type filters accept either the exact value or rows
 * storing '*' or '%'. GetModel and DataRowToModel turn a rule_type '00' row into a
 * Vip_IntegralRule.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 数据访问类:vip_integral
    /// </summary>
    public class DalVipIntegral
    {
        #region 新积分公共方法

        /// <summary>
        /// 品类与品牌积分规则(按照积分比例从小到大顺序取出所有符合条件的规则值的第一个)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetClsbrandIntegralRule(Vip_RuleParam param)
        {
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();

            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                DalSystem systemDb = new DalSystem();
                //判断品类
                builder.Append("select rule_type,is_integral,integral_rate,rate_type,more_amt from (");
                // in(@branch_no,'*') and in(@viptype_no,'%') test plain equality, so '*' and '%'
                // only match rows that store exactly those characters; they are not patterns.
                builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid and is_integral='1' and branch_no in(@branch_no,'*')");
                builder.Append("  and viptype_no in(@viptype_no,'%') and rule_type='01' and data_no=@cls_no");
                //判断品牌
                builder.Append("  union");
                builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid and is_integral='1' and branch_no in(@branch_no,'*')");
                builder.Append("  and viptype_no in(@viptype_no,'%')  and rule_type='02'  and data_no=@brand_no");

                // Only rows with integral_rate > 0 are kept, and the ascending order with limit
                // 0,1 returns at most one row, the lowest rate. Example: a category rule at 2 and
                // a brand rule at 1.5 return the brand row. UNION also merges identical rows from
                // the two parts.
                builder.Append("   )aa where aa.integral_rate>0 order by integral_rate asc limit 0,1");

                parameters = new SQLiteParameter[] { 
                    
                  new SQLiteParameter("@softid",DbType.Int32),
                  new SQLiteParameter("@branch_no",DbType.String,6),
                  new SQLiteParameter("@viptype_no",DbType.String,3),
                  new SQLiteParameter("@cls_no",DbType.String,30),
                  new SQLiteParameter("@brand_no",DbType.String,30)
                };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.branch_no;
                parameters[2].Value = param.viptype_no;
                parameters[3].Value = param.cls_no;
                parameters[4].Value = param.brand_no;

                dt = db.ExecuteDataTable(builder.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        /// 单品积分规则
        /// </summary>
        public DataTable GetSingleIntegralRule(int softid)
        {
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                DalSystem systemDb = new DalSystem();
                //判断单品
                builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid  and  rule_type='00' and integral_rate>0 order by integral_rate asc limit 0,1 ");
                parameters = new SQLiteParameter[] { new SQLiteParameter("@softid", DbType.Int32) };
                parameters[0].Value = softid;
                dt = db.ExecuteDataTable(builder.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        /// 积分规则=》在品类、品牌与全场积分规则中取积分比例最小的一条(只取一条规则)
        /// </summary>
        public DataTable GetIntegralRule(Vip_RuleParam param)
        {
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                DalSystem systemDb = new DalSystem();
                //判断品类
                builder.Append("select rule_type,is_integral,integral_rate,rate_type,more_amt from (");
                builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid and is_integral='1' and branch_no in(@branch_no,'*')");
                builder.Append("  and viptype_no in(@viptype_no,'%') and rule_type='01' and data_no=@cls_no");
                //判断品牌
                builder.Append("  union");
                builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid and is_integral='1' and branch_no in(@branch_no,'*')");
                builder.Append("  and viptype_no in(@viptype_no,'%')  and rule_type='02'  and data_no=@brand_no");

                //全场
                builder.Append("  union");
                // The '00' part has no is_integral, branch or member-type filter, so any positive
                // '00' rule of the enterprise competes with the category and brand rules. Example:
                // category 2, brand 1.5 and '00' at 1 return the '00' row; with '00' at 3, the
                // brand row at 1.5 wins.
                builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid  and  rule_type='00'");
                builder.Append("   )aa where aa.integral_rate>0 order by integral_rate asc limit 0,1");

                parameters = new SQLiteParameter[] { 
                  new SQLiteParameter("@softid",DbType.Int32),
                  new SQLiteParameter("@branch_no",DbType.String,6),
                  new SQLiteParameter("@viptype_no",DbType.String,3),
                  new SQLiteParameter("@cls_no",DbType.String,30),
                  new SQLiteParameter("@brand_no",DbType.String,30)
                };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.branch_no;
                parameters[2].Value = param.viptype_no;
                parameters[3].Value = param.cls_no;
                parameters[4].Value = param.brand_no;
                dt = db.ExecuteDataTable(builder.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        /// 积分加倍规则(取门店最大值)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetIntegralDou(Vip_DouParam param)
        {
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                DalSystem systemDb = new DalSystem();
                // ifnull(start_date,null) yields the column unchanged, so these expressions only
                // rename the columns.
                builder.Append("  select dou_type,ifnull(start_date,null)as start_date,ifnull(end_date,null)as end_date,week_str,dou_nums,vip_months,vip_days from vip_integraldou where softid=@softid and branch_no in(@branch_no,'*') and viptype_no in(@viptype_no,'%')");
                // @end_date holds the first 10 characters of GetNowLongDate and @start_date the
                // whole string. Both are bound as text, so the comparisons follow SQLite text
                // order. A null or empty date column removes that bound.
                builder.Append(" and (end_date>=@end_date or ifnull(end_date,'')='') and ( @start_date >= start_date or ifnull(start_date,'')='')");
                // Month and day are written into the SQL as numbers and used as 1-based positions.
                // On 15 March, character 3 of vip_months and character 15 of vip_days must be '1'.
                // A null or empty mask accepts every month or day.
                builder.AppendFormat(" and (SUBSTR(vip_months,{0}, 1) = '1' or ifnull(vip_months,'')='') and (SUBSTR(vip_days,{1}, 1) = '1' or ifnull(vip_days,'')='' )",DateTime.Now.Month,DateTime.Now.Day); 
                // Sorting by dou_nums descending with limit 0,1 keeps one row, the largest
                // multiplier among the matching rules.
                builder.Append("  order by dou_nums desc limit 0,1");
                parameters = new SQLiteParameter[] { 
                 new SQLiteParameter("@softid",DbType.Int32),
                 new SQLiteParameter("@branch_no",DbType.String,6),
                 new SQLiteParameter("@viptype_no",DbType.String,3),
                 new SQLiteParameter("@end_date",DbType.String),
                 new SQLiteParameter("@start_date",DbType.String)
                };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.branch_no;
                parameters[2].Value = param.viptype_no;
                parameters[3].Value = DateTimeEx.GetNowLongDate.Substring(0, 10);
                parameters[4].Value = DateTimeEx.GetNowLongDate;
                dt = db.ExecuteDataTable(builder.ToString(),parameters);
            }
            return dt;
        }


        /// <summary>
        /// 积分加倍规则(去掉一些苛刻的条件,再取门店最大值)
        /// </summary>
        public DataTable GetDouByMonthAndDay(Vip_DouParam param)
        {
            DataTable dt = null;
            SQLiteParameter[] parameters = null;
            StringBuilder builder = new StringBuilder();
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
            {
                DalSystem systemDb = new DalSystem();
                builder.Append("  select dou_type,ifnull(start_date,null)as start_date,ifnull(end_date,null)as end_date,week_str,dou_nums,vip_months,vip_days from vip_integraldou where softid=@softid and branch_no in(@branch_no,'*') and viptype_no in(@viptype_no,'%')");
                // Same date window as GetIntegralDou, with null and empty tested separately.
                builder.Append(" and (end_date>=@end_date or end_date='' or end_date ISNULL) and ( @start_date >= start_date or start_date='' OR start_date ISNULL)");
                // Unlike GetIntegralDou, an empty mask does not pass here: SUBSTR of NULL is NULL
                // and of '' is '', and neither equals '1'. Only rules whose masks mark today's
                // month and day can match.
                builder.AppendFormat(" and SUBSTR(vip_months,{0}, 1) = '1' and SUBSTR(vip_days,{1}, 1) = '1'", System.DateTime.Now.Month, System.DateTime.Now.Day);
                builder.Append("  order by dou_nums desc limit 0,1");
                parameters = new SQLiteParameter[] { 
                 new SQLiteParameter("@softid",DbType.Int32),
                 new SQLiteParameter("@branch_no",DbType.String,6),
                 new SQLiteParameter("@viptype_no",DbType.String,3),
                 new SQLiteParameter("@end_date",DbType.String),
                 new SQLiteParameter("@start_date",DbType.String)
                };
                parameters[0].Value = param.softid;
                parameters[1].Value = param.branch_no;
                parameters[2].Value = param.viptype_no;
                parameters[3].Value = DateTimeEx.GetNowLongDate.Substring(0, 10);
                parameters[4].Value = DateTimeEx.GetNowLongDate;
                dt = db.ExecuteDataTable(builder.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public Vip_IntegralRule GetModel(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable dt = null;
            using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.POS_DB))
            {
                // There is no ORDER BY, so when several '00' rows exist, the first row SQLite
                // returns is the one mapped.
                strSql.Append(" select softid,rule_type,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid  and  rule_type='00'");
                SQLiteParameter[] parameters = {
					            new SQLiteParameter("@softid", DbType.Int32,4)			};
                parameters[0].Value = softid;
                dt = dbHelperSQLite.ExecuteDataTable(strSql.ToString(), parameters);
            }
            // A null return means the enterprise has no rule_type '00' row.
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Vip_IntegralRule DataRowToModel(DataRow row)
        {
            // A null row yields a model with default field values.
            Vip_IntegralRule model = new Vip_IntegralRule();
            if (row != null)
            {
                // DataRow returns DBNull for a database NULL, and its ToString() is "", so the
                // empty-string test is what skips NULL numbers before parsing. The row's table
                // must contain softid, rule_type, integral_rate, rate_type and more_amt, otherwise
                // the indexer throws.
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                // rule_type and rate_type have no empty check, so a NULL in either becomes "".
                if (row["rule_type"] != null)
                {
                    model.rule_type = row["rule_type"].ToString();
                }
                if (row["integral_rate"] != null && row["integral_rate"].ToString() != "")
                {
                    // decimal.Parse uses the current culture and throws on text that is not a
                    // number, as int.Parse does for softid.
                    model.integral_rate = decimal.Parse(row["integral_rate"].ToString());
                }
                if (row["rate_type"] != null)
                {
                    model.rate_type = row["rate_type"].ToString();
                }
                if (row["more_amt"] != null && row["more_amt"].ToString() != "")
                {
                    model.more_amt = decimal.Parse(row["more_amt"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 品类与品牌积分加倍(只按照积分规则从大到小顺序取出所有符合条件的值的第一个)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetClsAndBrandIntegralDou(Vip_RuleParam param)
        {
            DataTable dt = null;
            try
            {
                SQLiteParameter[] parameters = null;
                StringBuilder builder = new StringBuilder();

                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.POS_DB))
                {
                    DalSystem systemDb = new DalSystem();
                    //判断品类
                    builder.Append("select rule_type,integral_rate from ( ");
                    // Rule types '03' (category) and '04' (brand) are read here. is_integral is
                    // not tested, and only rule_type and integral_rate reach the outer result.
                    builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt,end_date,start_date,week_str from vip_integralrule  where softid=@softid  and branch_no in(@branch_no,'*')");
                    builder.Append("  and viptype_no in(@viptype_no,'%') and rule_type='03' and data_no=@cls_no");
                    //判断品牌
                    builder.Append("  union");
                    builder.Append("  select rule_type,is_integral,integral_rate,rate_type,more_amt,end_date,start_date,week_str from vip_integralrule where softid=@softid  and branch_no in(@branch_no,'*')");
                    builder.Append("  and viptype_no in(@viptype_no,'%')  and rule_type='04'  and data_no=@brand_no");
                    // The date window is applied to the union result, using the same bound values
                    // as GetIntegralDou; a null or empty date leaves that side open.
                    builder.Append("   )aa where aa.integral_rate>0 and (end_date>=@end_date or IFNULL(end_date,'')='') and ( @start_date >= start_date or IFNULL(start_date,'')='') ");
                    // DalSalePrice.GetDayOfWeek() gives the 1-based character of week_str that
                    // must be '1'; a null or empty week_str allows every day. The descending order
                    // keeps the single highest rate. Example: category at 2 and brand at 3 return
                    // the brand row with rate 3.
                    builder.AppendFormat("   and (SUBSTR(week_str,{0}, 1) = '1' or LENGTH(IFNULL(week_str,''))=0)   order by integral_rate desc limit 0,1 ", DalSalePrice.GetDayOfWeek());
                    parameters = new SQLiteParameter[] { 
                  new SQLiteParameter("@softid",DbType.Int32),
                  new SQLiteParameter("@branch_no",DbType.String,6),
                  new SQLiteParameter("@viptype_no",DbType.String,3),
                  new SQLiteParameter("@cls_no",DbType.String,30),
                  new SQLiteParameter("@brand_no",DbType.String,30),
                   new SQLiteParameter("@end_date",DbType.String),
                   new SQLiteParameter("@start_date",DbType.String)
                };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.branch_no;
                    parameters[2].Value = param.viptype_no;
                    parameters[3].Value = param.cls_no;
                    parameters[4].Value = param.brand_no;
                    parameters[5].Value = DateTimeEx.GetNowLongDate.Substring(0, 10);
                    parameters[6].Value = DateTimeEx.GetNowLongDate;
                    dt = db.ExecuteDataTable(builder.ToString(), parameters);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. dt is still null when this catch runs, so a null
                // return from this method follows a logged failure.
                Log.WriteLog(typeof(DalVipIntegral), ex.Message);
            }
            return dt;
        }

        #endregion
    }
}
