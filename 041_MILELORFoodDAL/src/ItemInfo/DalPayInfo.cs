/*
 * Reads and writes the bi_payinfo table of payment methods, where each row is keyed by the pair
 * softid and pay_way. Exists, Add, Update and Delete bind every value through MySqlParameter
 * arrays, hand the SQL to DBHelperMySQL, and turn the affected-row count into a bool. GetPageLst
 * works differently: it builds a text filter with literal values, escapes strings through
 * EscapeSqlText, and passes the filter with the column list, table and ordering in a
 * PageQueryParam to DalCommand.MySqlGetPageData. The inherited ToModel maps the resulting rows to
 * models. Add and Update stamp last_date and last_change themselves instead of taking them from
 * the model.
 */
using System;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.ItemInfo
{
    public class DalPayInfo : PayInfoCommon, IDalPayInfo
    {
        #region IDalPayInfo 成员
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public bool Exists(int softid, string pay_way)
        {
            StringBuilder strSql = new StringBuilder();
            // Counts the rows that match the composite key softid plus pay_way;
            // DBHelperMySQL.Exists turns that count query into the returned bool.
            strSql.Append("select count(1) from bi_payinfo");
            strSql.Append(" where softid=@softid and pay_way=@pay_way ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = pay_way;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_payinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_payinfo(");
            strSql.Append("softid,pay_way,pay_name,pay_type,last_date,last_change,coin_no,coin_name,coin_rate,maxpay_amt,minpay_amt,maxchg_amt,minchg_amt,pay_status,pay_flag)");
            strSql.Append(" values (");
            strSql.Append("@softid,@pay_way,@pay_name,@pay_type,@last_date,@last_change,@coin_no,@coin_name,@coin_rate,@maxpay_amt,@minpay_amt,@maxchg_amt,@minchg_amt,@pay_status,@pay_flag)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3),
					new MySqlParameter("@pay_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@coin_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@coin_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@coin_rate", MySqlDbType.Decimal,13),
					new MySqlParameter("@maxpay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@minpay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@maxchg_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@minchg_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@pay_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@pay_flag", MySqlDbType.VarChar,1)			};
            // Values are assigned by index, so each position must match the parameter array above.
            // A new column must be added to the column list, the VALUES list, the array and these
            // assignments together.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.pay_way;
            parameters[2].Value = model.pay_name;
            parameters[3].Value = model.pay_type;
            // The audit columns are filled from the current time and from DalCommand.GetLastChg
            // for this shop and table, not from the model, so callers cannot set them.
            parameters[4].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
            parameters[5].Value = DalCommand.GetLastChg(model.softid,"bi_payinfo");
            parameters[6].Value = model.coin_no;
            parameters[7].Value = model.coin_name;
            parameters[8].Value = model.coin_rate;
            parameters[9].Value = model.maxpay_amt;
            parameters[10].Value = model.minpay_amt;
            parameters[11].Value = model.maxchg_amt;
            parameters[12].Value = model.minchg_amt;
            // A new payment method is always stored with pay_status "01", whatever the model holds,
            // the status GetPageLst lists.
            parameters[13].Value = "01";
            parameters[14].Value = model.pay_flag;
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            // Any positive row count counts as success; zero affected rows gives false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_payinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // pay_flag, softid and pay_way are left out of the SET list. softid and pay_way only
            // select the row, and pay_flag keeps whatever Add stored.
            strSql.Append("update bi_payinfo set ");
            strSql.Append("pay_name=@pay_name,");
            strSql.Append("pay_type=@pay_type,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("coin_no=@coin_no,");
            strSql.Append("coin_name=@coin_name,");
            strSql.Append("coin_rate=@coin_rate,");
            strSql.Append("maxpay_amt=@maxpay_amt,");
            strSql.Append("minpay_amt=@minpay_amt,");
            strSql.Append("maxchg_amt=@maxchg_amt,");
            strSql.Append("minchg_amt=@minchg_amt,");
            // Unlike Add, pay_status comes from the model here, so an update with a status other
            // than "01" makes the row drop out of GetPageLst.
            strSql.Append("pay_status=@pay_status");
            strSql.Append(" where softid=@softid and pay_way=@pay_way ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@pay_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@pay_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@coin_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@coin_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@coin_rate", MySqlDbType.Decimal,13),
					new MySqlParameter("@maxpay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@minpay_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@maxchg_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@minchg_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@pay_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3)			};
            parameters[0].Value = model.pay_name;
            parameters[1].Value = model.pay_type;
            parameters[2].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
            parameters[3].Value = DalCommand.GetLastChg(model.softid, "bi_payinfo");
            parameters[4].Value = model.coin_no;
            parameters[5].Value = model.coin_name;
            parameters[6].Value = model.coin_rate;
            parameters[7].Value = model.maxpay_amt;
            parameters[8].Value = model.minpay_amt;
            parameters[9].Value = model.maxchg_amt;
            parameters[10].Value = model.minchg_amt;
            parameters[11].Value = model.pay_status;
            parameters[12].Value = model.softid;
            parameters[13].Value = model.pay_way; 

            // Update never inserts: with no row for this softid and pay_way the count is zero and
            // the result is false.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid,string pay_way)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_payinfo ");
            strSql.Append(" where softid=@softid and pay_way=@pay_way ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@pay_way", MySqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = pay_way;
            // Deleting a pair that is not there raises no error; it just yields false.
            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Lists active payment methods one page at a time. iPageSize is copied from the paging
        /// result; it stays 0 when no result object comes back, and then null is returned instead
        /// of an empty list.
        /// </summary>
        public List<bi_payinfoParam> GetPageLst(bi_payinfoParam condition, out int iPageSize)
        {
            PageQueryParam page = new PageQueryParam();
            StringBuilder where = new StringBuilder();
            iPageSize = 0;
            page.iPageIndex = condition.iPageIndex;
            page.iPageSize = condition.iPageSize;
            // Only these columns are requested, so softid, last_date and last_change are not read
            // back into the returned models.
            page.sFiled = @"   pay_way, pay_name, pay_type,  coin_no, coin_name, coin_rate, maxpay_amt, minpay_amt, maxchg_amt, minchg_amt, pay_status,pay_flag  ";
            page.sTableName = "bi_payinfo";
            // is_All widens the filter to rows stored under softid 0 as well as the shop's own;
            // for example, softid 25 gives " and softid in (0,25)". softid is an int and is
            // written as plain digits.
            if (condition.is_All)
            {
                where.AppendFormat(" and softid in (0,{0})", condition.softid);
            }
            else
            {
                where.AppendFormat(" and softid={0}", condition.softid);
            }
            // Each fragment starts with " and ", so the optional filters combine in any mix. The
            // pay_status filter after this one is always added.
            if (!string.IsNullOrWhiteSpace(condition.pay_way))
            {
                where.AppendFormat(" and pay_way='{0}' ", EscapeSqlText(condition.pay_way));
            }
            where.Append(" and pay_status='01'");
            // pay_name doubles as a keyword matched against either the name or the code: "ca"
            // finds rows whose pay_name or pay_way contains "ca".
            if (!string.IsNullOrWhiteSpace(condition.pay_name))
            {
                where.AppendFormat(" and (pay_name like'%{0}%' or pay_way like'%{0}%') ", EscapeSqlText(condition.pay_name));
            }
            page.sOverKey = "pay_way";
            page.sOrderBy = "pay_way";
            page.sWhere = where.ToStringEx();
            page.softid = condition.softid;
            page.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.ChFlag_BI_PAY };
            try
            {
                PageQueryResult data = DalCommand.MySqlGetPageData(page,false);
                if (null != data)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // On failure the built filter is logged with the exception and then rethrown, so
                // the caller still receives the error.
                MILELOR.Utility.Log.WriteLog(typeof(DalPayInfo), ex.ToString() + ";sql=" + where.ToStringEx());
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Doubles backslashes and single quotes for use inside a single-quoted literal, so a'b\c
        /// becomes a''b\\c. The value must not be null because Replace is called on it; both
        /// callers check IsNullOrWhiteSpace first.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
