/*
 * Stores and processes table-call requests in pos_service: a table adds a request stamped with the
 * current time, staff list the requests with the room name, mark one or a batch as handled, and
 * handled requests older than three days are purged. Marking touches only rows still at
 * is_handle=0, so repeating it returns false instead of overwriting the first operator and time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Text;

namespace MILELOR.Food.DAL.Service
{
    public class DalPosService : PosServiceCommon, IPosService
    {
        #region 叫台服务

        /// <summary>
        /// 叫台服务查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataTable Service_Select(pos_serviceParam condition)
        {
            StringBuilder strSql = new StringBuilder();
            // Unhandled requests (is_handle 0) sort before handled ones, then by call time;
            // DISTINCT removes duplicate rows from the join with the room table.
            strSql.Append(" select DISTINCT a.*,b.dr_name from pos_service as a,bi_deskroom as b where a.dr_no=b.dr_no order by is_handle,call_date");
            return DBHelperMySQL.QueryTable(strSql.ToStringEx());
        }

        /// <summary>
        /// 叫台服务处理
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool Service_Update(pos_serviceParam condition)
        {
            if (condition == null)
            {
                return false;
            }

            StringBuilder strSql = new StringBuilder();
            // The is_handle=0 guard makes a second handling of the same id change no rows, so the
            // method then returns false.
            strSql.Append("update pos_service set is_handle=1,handel_date=now(),oper_id=@oper_id where id=@id and is_handle=0");
            MySqlParameter[] parameters = {
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@id", MySqlDbType.Int32)};
            parameters[0].Value = condition.oper_id;
            parameters[1].Value = condition.id;
            return DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;

        }

        /// <summary>
        /// 插入叫台服务
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool Service_Insert(pos_serviceParam condition)
        {
            if (condition == null)
            {
                return false;
            }
            MySqlParameter[] parameters = null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_service(");
            strSql.Append("dr_no,call_date)");
            strSql.Append(" values (");
            // call_date comes from the database clock, not from the caller.
            strSql.Append("@dr_no,now())");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10)};
            parameters[0].Value = condition.dr_no;

            return DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
        }

        /// <summary>
        /// 服务删除
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public bool Service_Delete(int softid, string branch_jg)
        {
            MySqlParameter[] parameters = null;

            StringBuilder strSql = new StringBuilder();
            DateTime dt = DateTime.Now;  
            dt = dt.AddDays(-3);
            // The cutoff is the date three days back at midnight, since only the date part is
            // formatted; only handled rows are removed, and true means at least one row was
            // deleted.
            string str_dt = dt.ToString("yyyy-MM-dd");
            strSql.Append("delete  from  pos_service where is_handle=1 and (handel_date<'" + str_dt + "' or call_date<'" + str_dt + "')");

            return DBHelperMySQL.ExecuteSql(strSql.ToStringEx(), parameters) > 0;
        }

        /// <summary>
        /// 叫台服务批量处理
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool Update(pos_serviceParam condition)
        {
            if (condition == null)
            {
                return false;
            }

            List<CommandInfo> sqllist = new List<CommandInfo>();

            StringBuilder strSql = new StringBuilder();
            // ids is a comma-separated list, so "3,7" builds two commands, for ids 3 and 7, that
            // share one SQL text.
            string[] array_id = condition.ids.Split(',');
            strSql.Append(" update pos_service ");
            strSql.Append(" set is_handle=1,");
            strSql.Append(" handel_date=now(),");
            strSql.Append(" oper_id=@oper_id ");
            strSql.Append(" where id=@id ");
            strSql.Append(" and is_handle=0 ");
            if (array_id.Length == 0)
            {
                return false;
            }
            foreach (var str_id in array_id)
            {
                int id = str_id.ToIntEx();

                // Each command gets its own parameter array, because the command list holds them
                // all until the transaction runs.
                MySqlParameter[] parameters = {
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@id", MySqlDbType.Int32)};
                parameters[0].Value = condition.oper_id;
                parameters[1].Value = id;

                sqllist.Add(new CommandInfo(parameters, strSql.ToStringEx()));
            }

            // All updates run together in one transaction through ExeSqlTran, and a positive
            // result is reported as success.
            return DBHelperMySQL.ExeSqlTran(sqllist) > 0;
        }
        #endregion
    }
}
