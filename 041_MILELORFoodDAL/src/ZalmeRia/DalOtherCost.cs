/*
 * Reads and builds rows of pos_othercost, which hold one cost per softid, sheet number and
 * pos_type, with pos_type "TI" by default. GetMoney runs its query at once and passes any error on
 * after logging it. Insert runs nothing: it returns a CommandInfo that the caller must run, for
 * example as part of a list given to NewExecuteSqlTran.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalOtherCost : IDalOtherCost
    {
        public decimal GetMoney(int softid, string sheetNo, string pos_type = "TI")
        {
            decimal tmp_result = 0;
            var sql = new StringBuilder();
            var parameters = new[]{
            		new SqlParameter("@softid", SqlDbType.Int, 4),
            		new SqlParameter("@sheet_no", SqlDbType.VarChar, 20),
            		new SqlParameter("@pos_type",SqlDbType.VarChar,2)
            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = pos_type;
            // isnull turns a NULL cost in a matching row into 0.
            sql.Append(" select isnull(cost,0) from pos_othercost ");
            sql.Append(" where softid=@softid ");
            sql.Append(" and sheet_no=@sheet_no ");
            sql.Append(" and pos_type=@pos_type ");
            try
            {
                // GetSingle returns the first column of the first row, which Utils.ToDecimal
                // converts to the result.
                tmp_result = Utils.ToDecimal(new DbHelper(softid).GetSingle(sql.ToString(), parameters));
            }
            catch (Exception ex)
            {
                // Any database error is logged and passed on, so the caller can tell a failure
                // from a sheet with no cost.
                Log.WriteLog(GetType(), ex);
                throw;
            }
            return tmp_result;
        }

        /// <summary>
        /// 新增一条数据
        /// </summary>
        public CommandInfo Insert(int softid, string sheetNo, decimal amt, string pos_type = "TI")
        {
            var strSql = new StringBuilder();
            var parameters = new[]{
            		new SqlParameter("@softid", SqlDbType.Int,4),
            		new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
            		new SqlParameter("@pos_type",SqlDbType.VarChar,2),
            		new SqlParameter("@cost",SqlDbType.Decimal,13)
				            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = pos_type;
            parameters[3].Value = amt;
            strSql.Append("insert into pos_othercost(");
            strSql.Append("softid,sheet_no,pos_type,cost");
            strSql.Append(")values(");
            strSql.Append("@softid,@sheet_no,@pos_type,@cost");
            strSql.Append(")");
            // The command is only built and returned here, so nothing is written until the caller
            // runs it.
            return new CommandInfo(strSql.ToString(), parameters);
        }
    }
}
