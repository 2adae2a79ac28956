/*
 * Reads, adds, marks as handled and clears service-call records in pos_service for one softid and
 * branch, going through a DbHelper built from that softid. Insert writes a new call,
 * Service_Select lists calls with their room name, the two update methods mark calls handled, and
 * Service_Delete removes old handled ones. Each method sends SQL that filters on both softid and
 * branch_jg. A null branch_jg is sent as an empty string in most methods.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Utility;
namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:DalPosService
    /// </summary>
    public class DalPosService:MILELOR.Food.DAL.PosServiceCommon,IPosService
    {
        /// <summary>
        /// [呼叫服务]查询
        /// </summary>
        /// <returns></returns>
        public DataTable Service_Select(Model.pos_serviceParam condition)
        {
            StringBuilder strSql = new StringBuilder();
            // The join on dr_no, softid and branch_jg attaches dr_name from bi_deskroom. Ordering
            // by is_handle puts calls with is_handle 0 before those with 1, each group sorted by
            // call_date.
            strSql.Append(string.Format(@" select DISTINCT a.*,b.dr_name from pos_service as a,bi_deskroom as b where a.dr_no=b.dr_no and a.softid=b.softid and a.branch_jg=b.branch_jg and b.softid={0} and b.branch_jg=@branch_jg order by is_handle,call_date", condition.softid));
            SqlParameter[] sqlParams = new SqlParameter[] {
                            new SqlParameter("@branch_jg", condition.branch_jg ?? string.Empty)};
            DbHelper helper = new DbHelper(condition.softid);
            return helper.QueryTable(Utils.ToStringEx(strSql), sqlParams);
        }

        /// <summary>
        /// [呼叫服务]更新
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public bool Service_Update(Model.pos_serviceParam condition)
        {
            if (condition == null)
            {
                return false;
            }

            StringBuilder strSql = new StringBuilder();
            // The is_handle=0 filter means only an unhandled call changes, so a second call for
            // the same id affects no rows.
            strSql.Append("update pos_service set is_handle=1,handel_date=getdate(),oper_id=@oper_id where id=" + condition.id.ToString() + " and is_handle=0 and softid=" + condition.softid.ToString() + " and branch_jg=@branch_jg");
            SqlParameter[] sqlParams = new SqlParameter[] {
                            new SqlParameter("@oper_id", condition.oper_id ?? string.Empty),
                            new SqlParameter("@branch_jg", condition.branch_jg ?? string.Empty)};
            // The result is true only when the update changed a row, so false covers both an
            // unknown id and an already handled call.
            return new DbHelper(condition.softid).ExecuteSqlCount(Utils.ToStringEx(strSql), sqlParams) > 0;

        }
        /// <summary>
        /// [呼叫服务]插入
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public bool Service_Insert(Model.pos_serviceParam condition)
        {
            if (condition == null)
            {
                return false;
            }

            SqlParameter[] sqlParams = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_service(");
            strSql.Append("softid,branch_jg,dr_no,call_date)");
            strSql.Append(" values (");
            // call_date comes from the database server's getdate(), not from the caller; is_handle
            // and oper_id are not set here.
            strSql.Append("@softid,@branch_jg,@dr_no,getdate())");
            sqlParams = new SqlParameter[] {
							new SqlParameter("@dr_no", SqlDbType.VarChar,10),
							new SqlParameter("@softid", SqlDbType.Int,4),
							new SqlParameter("@branch_jg", SqlDbType.VarChar,10)};
            // The array order differs from the column order in the SQL, but parameters bind by
            // name, so the order does not matter.
            sqlParams[0].Value = condition.dr_no;
            sqlParams[1].Value = condition.softid;
            sqlParams[2].Value = condition.branch_jg;

            return new DbHelper(condition.softid).ExecuteSqlCount(Utils.ToStringEx(strSql), sqlParams) > 0;
        }
        /// <summary>
        /// [呼叫服务]删除
        /// </summary>
        /// <param name="softid">软件商序列号</param>
        /// <param name="branch_jg">机构</param>
        /// <returns></returns>
        public bool Service_Delete(int softid, string branch_jg)
        {
            SqlParameter[] sqlParams = null;
            StringBuilder strSql = new StringBuilder();
            // The cutoff is a date-only string, so comparing it with the datetime columns compares
            // against midnight at the start of the day three days back.
            string day = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd");
            // A row is removed only if is_handle is 1 and either its handle date or its call date
            // falls before that cutoff.
            strSql.Append("delete  from  pos_service where is_handle=1 and softid=" + softid.ToString() + " and branch_jg=@branch_jg and (handel_date<'" + day + "' or call_date<'" + day + "')");
            sqlParams = new SqlParameter[] {
                            new SqlParameter("@branch_jg", branch_jg ?? string.Empty)};

            return new DbHelper(softid).ExecuteSqlCount(Utils.ToStringEx(strSql), sqlParams) > 0;
        }
        /// <summary>
        /// [呼叫服务]批量更新
        /// </summary>
        /// <param name="condition"></param>
        public bool Update(Model.pos_serviceParam condition)
        {
            if (condition == null)
            {
                return false;
            }
            List<CommandInfo> lstSql = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            // Each comma-separated piece becomes one update command, so "3,7" produces two
            // commands.
            string[] idArr = condition.ids.Split(',');

            strSql.Append(" update pos_service ");
            strSql.Append(" set is_handle=1,");
            strSql.Append(" handel_date=getdate(),");
            strSql.Append(" oper_id=@oper_id ");
            strSql.Append(" where id=@id ");
            strSql.Append(" and is_handle=0 ");
            strSql.Append(" and softid=@softid ");
            strSql.Append(" and branch_jg=@branch_jg ");

            if (idArr.Length == 0)
            {
                return false;
            }
            foreach (string item in idArr)
            {
                int id = Utils.ToIntEx(item);
                // A new parameter array is built for every id because each CommandInfo keeps its
                // own parameters, while all commands share the same SQL text.
                var sqlParams = new SqlParameter[] {
							    new SqlParameter("@oper_id", SqlDbType.VarChar,4),
							    new SqlParameter("@id", SqlDbType.Int),
							    new SqlParameter("@softid", SqlDbType.Int),
							    new SqlParameter("@branch_jg", SqlDbType.VarChar,10) };
                sqlParams[0].Value = condition.oper_id;
                sqlParams[1].Value = id;
                sqlParams[2].Value = condition.softid;
                sqlParams[3].Value = condition.branch_jg;
                
                lstSql.Add(new CommandInfo(Utils.ToStringEx(strSql), sqlParams));
            }
            // The method returns true when ExecuteSqlTran reports a count above zero for the batch
            // of commands.
            return new DbHelper(condition.softid).ExecuteSqlTran(lstSql) > 0;
        }
    }
}
