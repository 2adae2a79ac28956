/*
 * Reads and writes the extra charge kept in pos_othercost for a sheet, keyed by softid, sheet
 * number and a two-character pos_type that defaults to "TI". GetMoney runs its query straight
 * away. Insert only builds a parameterized CommandInfo and leaves running it to the caller, so the
 * insert can be queued with other commands.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
    public class DalOtherCost : IDalOtherCost
    {
        /// <summary>
        /// Returns 0 when no row matches; when the query throws, the error is logged and rethrown,
        /// so callers can tell a zero charge from a failed read.
        /// </summary>
        public decimal GetMoney(int softid, string sheetNo, string pos_type = "TI")
        {
            decimal amt = 0;
            StringBuilder sb = new StringBuilder();
            MySqlParameter[] parameters = { 
                    new MySqlParameter("@softid",MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no",MySqlDbType.VarChar,20),
                     new MySqlParameter("@pos_type",MySqlDbType.VarChar,2)
                                          };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = pos_type;
            // ifnull covers a matching row whose cost column is null, so that case also yields 0
            // rather than a null value.
            sb.Append(" select ifnull(cost,0) from pos_othercost ");
            sb.Append(" where softid=@softid ");
            sb.Append(" and sheet_no=@sheet_no ");
            sb.Append(" and pos_type=@pos_type ");
            try
            {
                amt = DBHelperMySQL.GetSingle(sb.ToStringEx(), parameters).ToDecimal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return amt;
        }
        /// <summary>
        /// Nothing reaches the database here. The command's parameters follow the order of the
        /// column list, with sheet_no declared as VarChar 20 and pos_type as VarChar 2.
        /// </summary>
        public CommandInfo Insert(int softid, string sheetNo, decimal amt, string pos_type = "TI")
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@pos_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@cost", MySqlDbType.Decimal,13)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = pos_type;
            parameters[3].Value = amt;
            strSql.Append("insert into pos_othercost(");
            strSql.Append("softid,sheet_no,pos_type,cost");
            strSql.Append(")values(");
            strSql.Append("@softid,@sheet_no,@pos_type,@cost");
            strSql.Append(")");
            return new CommandInfo(parameters, strSql.ToStringEx());
        }
    }
}
