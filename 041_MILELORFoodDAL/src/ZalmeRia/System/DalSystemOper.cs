/*
 * Reads and writes rows for one softid through DbHelper. Exists counts sys_oper rows with the
 * given softid and oper_id, and DbHelper.Exists turns that count into a bool. Update writes
 * use_flag and use_guid onto the bi_branch row keyed by the model's softid and branch_no, and
 * returns the result of ExecuteSql.
 */
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.ZalmeRia.System
{
    public class DalSystemOper : SystemOperCommon,ISystemOper
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softId,string oper_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_oper");
            strSql.Append(" where softid=@softid and  oper_id=@oper_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@oper_id", SqlDbType.VarChar,6),
			};
            parameters[0].Value = softId;
            parameters[1].Value = oper_id;

            return new DbHelper(softId).Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(sys_operParam model)
        {
            // The oper model supplies the branch_no key, so the row changed is a bi_branch row,
            // not a sys_oper row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_branch set ");
            strSql.Append("use_flag=@use_flag,");
            strSql.Append("use_guid=@use_guid");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@use_flag", SqlDbType.VarChar,1),
					new SqlParameter("@use_guid", SqlDbType.VarChar,50)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.use_flag;
            parameters[3].Value = model.use_guid;

            return new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }

    }
}
