/*
 * Reads the points rules that apply today for an organisation, branch and member type from SQLite
 * and maps each row into a vip_integralamt. GetVipIntegralAmt builds one query of three UNION ALL
 * parts, one per setvip_type. It asks GetDayOfWeek for the weekday position that the second part
 * tests, while the day of month for the third part comes straight from the clock. Nothing is
 * cached, so each call reflects the current date.
 */
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalVipIntegralAmt
    {
        /// <summary>
        /// 取当前用户所属分部的积分规则
        /// </summary>
        /// <param name="softid">机构</param>
        /// <param name="branch_jg">分部编码</param>
        /// <param name="vipType">会员类型</param>
        /// <returns>积分规则列表</returns>
        public List<vip_integralamt> GetVipIntegralAmt(int softid, string branch_jg, string vipType)
        {
            List<vip_integralamt> ls = new List<vip_integralamt>();
            SQLiteParameter[] cmdParms = null;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // Type '0' rules apply on every day of their period. A rule stored with branch '*'
                // or type '%' matches any caller, since those literals sit beside the parameters
                // in the IN lists.
                strSql.Append(" select * from vip_integralamt ");
                strSql.Append(" where softid=@softid ");
                strSql.Append(" and branch_no in(@branch_no,'*') ");
                strSql.Append(" and viptype_no in(@viptype_no,'%') ");
                strSql.Append(" and setvip_type='0' ");
                strSql.Append(" and start_date<=@start_date ");
                strSql.Append(" and end_date>=@end_date ");
                strSql.Append(" union all ");
                strSql.Append(" select * from vip_integralamt ");
                strSql.Append(" where softid=@softid ");
                strSql.Append(" and branch_no in(@branch_no,'*') ");
                strSql.Append(" and viptype_no in(@viptype_no,'%') ");
                strSql.Append(" and setvip_type='1' ");
                // Type '1' rules keep a day mask in setvip_str, read with 1-based SUBSTR. On a
                // Wednesday GetDayOfWeek returns 3, so '0010000' matches and '1100000' does not.
                // An empty or NULL mask matches every day. The number is formatted into the SQL
                // text rather than bound.
                strSql.AppendFormat("  and (SUBSTR(setvip_str,{0}, 1) = '1' or LENGTH(IFNULL(setvip_str,''))=0)", GetDayOfWeek());
                strSql.Append(" and start_date<=@start_date ");
                strSql.Append(" and end_date>=@end_date ");
                strSql.Append(" union all ");
                strSql.Append(" select * from vip_integralamt ");
                strSql.Append(" where softid=@softid ");
                strSql.Append(" and branch_no in(@branch_no,'*') ");
                strSql.Append(" and viptype_no in(@viptype_no,'%') ");
                strSql.Append(" and setvip_type='2' ");
                // Type '2' rules do the same by day of month. On the 15th only the 15th character
                // is tested. A mask shorter than 15 characters yields an empty SUBSTR and so
                // fails, unless the mask is empty.
                strSql.AppendFormat(" and (LENGTH(IFNULL(setvip_str,''))=0 or SUBSTR(setvip_str,{0}, 1) = '1')", DateTime.Now.Day.ToIntEx());
                strSql.Append(" and start_date<=@start_date ");
                strSql.Append(" and end_date>=@end_date ");
                cmdParms = new SQLiteParameter[]{
                        new SQLiteParameter("@softid",DbType.Int32),
                        new SQLiteParameter("@branch_no",DbType.String),
                        new SQLiteParameter("@viptype_no",DbType.String),
                        new SQLiteParameter("@start_date", DbType.String),
                        new SQLiteParameter("@end_date", DbType.String)};
                cmdParms[0].Value = softid;
                cmdParms[1].Value = branch_jg;
                cmdParms[2].Value = vipType;
                // Both date parameters carry the same value, today's date plus a midnight time. A
                // rule qualifies when its start_date sorts at or before that value and its
                // end_date at or after it. The same parameter names serve all three parts of the
                // union.
                cmdParms[3].Value = DateTimeEx.GetNowDate2+" 00:00:00.000";
                cmdParms[4].Value = DateTimeEx.GetNowDate2 + " 00:00:00.000";
                using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Query))
                {
                    var ds = db.ExecuteDataTable(strSql.ToString(), cmdParms);
                    // No rows, or a null table, leaves the list empty, so callers get an empty
                    // list rather than null.
                    if (ds?.Rows?.Count > 0)
                    {
                        vip_integralamt salemodel = null;
                        foreach (DataRow item in ds.Rows)
                        {
                            salemodel = new vip_integralamt();
                            salemodel.softid = item["softid"].ToIntEx();
                            salemodel.rule_id = item["rule_id"].ToIntEx();
                            salemodel.branch_no = item["branch_no"].ToStringEx();
                            salemodel.viptype_no = item["viptype_no"].ToStringEx();
                            salemodel.set_integral = item["set_integral"].ToDecimal();
                            salemodel.set_amt = item["set_amt"].ToDecimal();
                            salemodel.low_amt = item["low_amt"].ToDecimal();
                            salemodel.start_date = item["start_date"].ToDateTimeEx();
                            salemodel.end_date = item["end_date"].ToDateTimeEx();
                            salemodel.setvip_type = item["setvip_type"].ToStringEx();
                            salemodel.setvip_str = item["setvip_str"].ToStringEx();
                            salemodel.memo = item["memo"].ToStringEx();
                            ls.Add(salemodel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are not handled here; they reach the caller.
                throw ex;
            }
            return ls;
        }
        /// <summary>
        /// 获取当前星期
        /// </summary>
        public static int GetDayOfWeek()
        {
            // Maps the weekday to 1 for Monday through 7 for Sunday by matching the enum's name,
            // which gives the positions the type '1' mask uses. If no case matches, 0 is returned;
            // if the conversion throws, the exception is logged and 0 is returned.
            int result = 0;
            try
            {
                string dw = DateTime.Now.DayOfWeek.ToStringEx();
                switch (dw)
                {
                    case "Monday":
                        result = 1;
                        break;
                    case "Tuesday":
                        result = 2;
                        break;
                    case "Wednesday":
                        result = 3;
                        break;
                    case "Thursday":
                        result = 4;
                        break;
                    case "Friday":
                        result = 5;
                        break;
                    case "Saturday":
                        result = 6;
                        break;
                    case "Sunday":
                        result = 7;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalVipIntegralAmt), ex);
            }
            return result;
        }
    }
}
