/*
 * Reads and writes code/value pairs. The string overload of GetSysCodeValue, together with Add,
 * Update, Exists and AddReplace, works on sys_code keyed by code_no alone. The softId overloads
 * return DataTables with code_no and code_value columns: those without _bak read bi_payinfo,
 * mapping pay_way and pay_name onto those columns, and the _bak ones read sys_code. Both kinds
 * combine shared rows with softid 0 and the rows for the given softId by UNION. Every method opens
 * and disposes its own DbHelperSQLite on DbOperate.ChangSha.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalSysCode
    {
        /// <summary>
        /// 根据code_no获取对应的值
        /// </summary>
        /// <param name="sCodeNo"></param>
        /// <returns></returns>
        public object GetSysCodeValue(string sCodeNo)
        {
            object dt;
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select code_value  from sys_code ");
                strSql.Append(" where code_no=@code_no ");
                SQLiteParameter[] parametersa ={
                new SQLiteParameter("@code_no", DbType.String,20)
               };
                parametersa[0].Value = sCodeNo;
                // There is no softid or code_type filter, so any sys_code row with this code_no
                // can supply the value; whatever GetSingle returns is passed through unchanged.
                dt = dh.GetSingle(strSql.ToString(), parametersa);
            }
            return dt;
        }

        /// <summary>
        /// 根据code_no、code_type获取对应的值
        /// </summary>
        /// <param name="sCodeNo"></param>
        /// <returns></returns>
        public DataTable GetSysCodeValue_bak(int softId, string sCodeType, string sCodeNo)
        {
            DataTable dt = null;
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select code_no,code_value from ");
                // Both levels are kept; UNION drops only identical pairs, so if softid 0 and
                // softId hold different values for the same code_no, two rows are returned.
                strSql.Append("(select code_no,code_value from  sys_code where softid=0  and code_type=@code_type ");
                strSql.Append("union  ");
                strSql.Append("select code_no,code_value from  sys_code where softid=@softid  and code_type=@code_type ");
                strSql.Append(")aa where    code_no=@code_no ");
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@softid", DbType.Int32),
                new SQLiteParameter("@code_type", DbType.String,20),
                new SQLiteParameter("@code_no", DbType.String,20)
               };
                parameters[0].Value = softId;
                parameters[1].Value = sCodeType;
                parameters[2].Value = sCodeNo;

                dt = dh.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }
        public DataTable GetSysCodeValue(int softId, string sCodeType, string sCodeNo)
        {
            DataTable dt = null;
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select code_no,code_value from ");
                // Shared rows are limited to item_ver = (int)SysPara.Trade and are left out when
                // softId defines the same pay_way, so a softId row replaces the shared one: a
                // pay_way defined in both returns only softId's pay_name.
                strSql.Append("(select pay_way code_no,pay_name code_value from  bi_payinfo where softid=0  and item_ver=@item_ver ");
                strSql.Append(" and pay_way not in (select pay_way from  bi_payinfo where softid=@softid)");
                strSql.Append("union  ");
                // Rows for softId have no item_ver filter.
                strSql.Append("select pay_way code_no,pay_name code_value from  bi_payinfo where softid=@softid ");
                strSql.Append(")aa where code_no=@pay_way ");
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@softid", DbType.Int32),
                new SQLiteParameter("@item_ver", DbType.Int32),
                new SQLiteParameter("@pay_way", DbType.String,20)
               };
                parameters[0].Value = softId;
                parameters[1].Value = (int)SysPara.Trade;
                parameters[2].Value = sCodeNo;

                dt = dh.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }
        /// <summary>
        /// 根据code_type获取所有code_no值
        /// </summary>
        /// <param name="sCodeType"></param>
        /// <returns></returns>
        public DataTable GetSysCodeValue_bak(int softId, string sCodeType)
        {
            DataTable dt = null;
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select code_no,code_value from ");
                strSql.Append("(select code_no,code_value,num_value from  sys_code where softid=0  and code_type=@code_type  and item_ver=@item_ver  ");
                strSql.Append("union  ");
                strSql.Append("select code_no,code_value,num_value from  sys_code where softid=@softid  and code_type=@code_type  ");
                // Sorted by num_value descending, then code_no; num_value is selected inside only
                // so it can be sorted on.
                strSql.Append(")aa order by num_value desc,code_no  ");
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@softid", DbType.Int32),
                new SQLiteParameter("@code_type", DbType.String,20),
                new SQLiteParameter("@item_ver", DbType.String,2)
               };
                parameters[0].Value = softId;
                parameters[1].Value = sCodeType;
                parameters[2].Value = (int)SysPara.Trade;

                dt = dh.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }
        public DataTable GetSysCodeValue(int softId, string sCodeType)
        {
            DataTable dt = null;
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select code_no,code_value from ");
                // display_flag=1 applies to both sides, but the NOT IN subquery checks every
                // softId row regardless of display_flag, so a hidden softId row still hides the
                // shared one.
                strSql.Append("(select pay_way code_no,pay_name code_value,default_value from  bi_payinfo where softid=0  and item_ver=@item_ver  and display_flag=1");
                strSql.Append(" and pay_way not in (select pay_way from  bi_payinfo where softid=@softid)");
                strSql.Append("union  ");
                strSql.Append("select pay_way code_no,pay_name code_value,default_value from  bi_payinfo where softid=@softid  and display_flag=1 ");
                // Rows with a higher default_value come first, ties ordered by code_no.
                strSql.Append(")aa order by default_value desc,code_no  ");
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@softid", DbType.Int32),
                new SQLiteParameter("@code_type", DbType.String,20),
                new SQLiteParameter("@item_ver", DbType.String,2)
               };
                parameters[0].Value = softId;
                parameters[1].Value = sCodeType;
                parameters[2].Value = (int)SysPara.Trade;

                dt = dh.ExecuteDataTable(strSql.ToString(), parameters);
            }
            return dt;
        }

        /// <summary>
        /// 增加或修改一条数据
        /// </summary>
        public bool AddReplace(sys_code model)
        {
            bool _IsTrue = false;
            // The choice between insert and update rests on code_no alone, and Exists and the
            // write each open their own connection.
            if (Exists(model.code_no))
                _IsTrue = Update(model);
            else
                _IsTrue = Add(model);
            return _IsTrue;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(sys_code model)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                strSql.Append("insert into sys_code(");
                strSql.Append("code_no,code_name,code_value,last_date)");
                strSql.Append(" values (");
                strSql.Append("@code_no,@code_name,@code_value,@last_date)");
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@code_no",DbType.String,20),
                new SQLiteParameter("@code_name",DbType.String,250),
                new SQLiteParameter("@code_value",DbType.String,250),
                new SQLiteParameter("@last_date",DbType.DateTime)};
                parameters[0].Value = model.code_no;
                parameters[1].Value = model.code_name;
                parameters[2].Value = model.code_value;
                // last_date is always the current time from DateTimeEx.GetNowLongDate, never taken
                // from the model; only these four columns are written.
                parameters[3].Value = DateTimeEx.GetNowLongDate;
                dh.ExecuteNonQuery(strSql.ToString(), parameters);
            }
            // Returns true whenever ExecuteNonQuery does not throw; the affected-row count is not
            // checked.
            return true;
        }
        /// <summary>
        /// 更新一条资料
        /// </summary>
        public bool Update(sys_code model)
        {
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                strSql.Append("update sys_code set ");
                strSql.Append("code_name=@code_name,");
                strSql.Append("code_value=@code_value,");
                strSql.Append("last_date=@last_date");
                // Updates every row with this code_no, whatever its softid or code_type.
                strSql.Append(" where code_no=@code_no ");
                // The array order differs from the SQL order; the parameters bind by name.
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@code_name",DbType.String,250),
                new SQLiteParameter("@code_value",DbType.String,250),
                new SQLiteParameter("@last_date",DbType.DateTime),
                new SQLiteParameter("@code_no",DbType.String,20)};
                parameters[0].Value = model.code_name;
                parameters[1].Value = model.code_value;
                parameters[2].Value = DateTimeEx.GetNowLongDate;
                parameters[3].Value = model.code_no;
                dh.ExecuteNonQuery(strSql.ToString(), parameters);
            }
            return true;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string code_no)
        {
            StringBuilder strSql = new StringBuilder();
            bool _IsTrue = false;
            using (DbHelperSQLite dh = new DbHelperSQLite(DbOperate.ChangSha))
            {
                dh.OpenConnection();
                strSql.Append("select count(1) from sys_code");
                strSql.Append(" where code_no=@code_no ");
                SQLiteParameter[] parameters ={
                new SQLiteParameter("@code_no", DbType.String,20)
               };
                parameters[0].Value = code_no;
                // TryInt converts the scalar count, and any count above zero means the code
                // exists.
                _IsTrue = dh.ExecuteScalar(strSql.ToString(), parameters).TryInt() > 0;
            }
            return _IsTrue;

        }
    }
}
