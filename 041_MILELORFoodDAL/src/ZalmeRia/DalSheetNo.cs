/*
 * Keeps a per-day counter, max_flow, in pos_sheetno for each softid, branch_no and jh_no, and
 * checks whether a sheet number is already recorded in pos_master. Exists and GetMaxSheet read the
 * counter row for the current date, Add creates that row with the counter set to 1, and Update
 * overwrites the counter with a value the caller supplies. Every method builds parameterized SQL
 * and runs it through a DbHelper created from the softid, so the methods share no state between
 * calls.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类
    /// </summary>
    public class DalSheetNo : SheetNoCommon, ISheetNo
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(Model.pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_sheetno");
            // Includes jh_no, so this is true only once the caller's terminal has a counter for
            // today.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no ");
            // The declared sizes (branch_no 6, oper_date 10, jh_no 2) must match the columns;
            // SqlParameter cuts longer string values to these lengths, so an overlong branch or
            // terminal code would be matched in its shortened form.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            // The date comes from the clock, not from the model, so this looks only at today's row
            // whatever model.oper_date holds.
            parameters[2].Value = DateTimeEx.GetNowDate;

            parameters[3].Value = model.jh_no;

            return new DbHelper(model.softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取单号变量参数
        /// </summary>
        public int GetMaxSheet(Model.pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // Taking max() means one value comes back even if several rows share the key; with no
            // matching row SQL Server returns NULL, and the result is whatever Utils.ToIntEx makes
            // of that.
            strSql.Append("select max(max_flow) from pos_sheetno");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            // The current date is used here as in Exists, so the value read always belongs to
            // today's counter.
            parameters[2].Value = DateTimeEx.GetNowDate;
            parameters[3].Value = model.jh_no;

            return Utils.ToIntEx(new DbHelper(model.softid).GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(Model.pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_sheetno(");
            strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),
					new SqlParameter("@max_flow", SqlDbType.Int)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_no;
            parameters[3].Value = DateTimeEx.GetNowDate;
            // A new counter always starts at 1 and model.max_flow is not used, so the insert
            // itself accounts for the first number of the day.
            parameters[4].Value = 1;

            // Success means at least one row was inserted; a failing insert, such as one rejected
            // by a key constraint, surfaces from DbHelper rather than as false.
            return new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Model.pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_sheetno set ");
            strSql.Append("max_flow=@max_flow");
            // Unlike Exists, GetMaxSheet and Add, the date filter here is taken from
            // model.oper_date, so the caller must set it to the same date string those methods use
            // or no row will match.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
            SqlParameter[] parameters = {
					new SqlParameter("@max_flow", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10)};
            parameters[0].Value = model.max_flow;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_no;
            parameters[3].Value = model.jh_no;
            parameters[4].Value = model.oper_date;

            // False means no row matched the key, not that the counter was unchanged, and no new
            // row is created in that case.
            return new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 是否存在单号
        /// </summary>
        public bool ExistsSheet_No(int softid, string sheet_no)
        {
            StringBuilder strSql = new StringBuilder();
            // This checks pos_master, the table that holds the sheets themselves, not the counter
            // table, so it can catch a number that was already used.
            strSql.Append("select count(1) from pos_master where sheet_no=@sheet_no and softid=@softid");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),						
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;

            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }
        #endregion
    }
}
