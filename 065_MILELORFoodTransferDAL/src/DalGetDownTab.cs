/*
 * Manages cm_trans, which lists for each company (softid) and branch the tables that can be
 * uploaded and downloaded, together with their flags. Rows with softid -1 serve as a template:
 * CreateDefaultDownList, AppendDefaultDownList and the one-argument InSerTabCmtrans copy them to a
 * company, and GetDownList reads the downloadable rows back. GetMenuCode reads one branch's
 * menu_no from bi_branch. Every method sends parameterized SQL through DBHelperMySQL.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer.DAL
{
	public class DalGetDownTab
	{

        /// <summary>
        /// 获取所有下载表名
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public DataTable GetDownList(string softid, bool Softdefault = false)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = null;
            sb.Append("select softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_up,can_down from cm_trans");
            // When Softdefault is true, only the company's own rows come back; otherwise rows with
            // softid 0 are included as well. Either way a row must have can_down=1 and a non-empty
            // table_id.
            if (Softdefault)
            {
                sb.Append(" where softid=@softid and can_down=1   and table_id !=''");
            }
            else
            {
                sb.Append(" where (softid=@softid or softid=0) and can_down=1   and table_id !=''");
            }
            MySqlParameter[] paraname = {
					     new MySqlParameter("@softid", MySqlDbType.Int32, 4)
				};
            paraname[0].Value = softid;
            dt = DBHelperMySQL.QueryTable(sb.ToString(), paraname);
            return dt;
        }
        /// <summary>
        /// 创建默认的下表数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public bool CreateDefaultDownList(string softid, string branch_no)
        {
            bool result = false;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
            // The select puts the two parameters first, so each copied row gets the caller's
            // softid and branch_no while every flag keeps the template's value. No table_id the
            // company already lists is skipped here; AppendDefaultDownList is the variant that
            // does that.
            sb.Append("select @softid as softid,@branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down");
            sb.Append(" from cm_trans where softid=-1");
            MySqlParameter[] parameters = {
					     new MySqlParameter("@softid", MySqlDbType.Int32, 4),
					     new MySqlParameter("@branch_no", MySqlDbType.VarChar)
				};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            int res = DBHelperMySQL.ExecuteSql(sb.ToString(), parameters);
            // The result is true only when ExecuteSql reports a count above zero, so an empty
            // template gives false.
            if (res > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Copies the template rows (softid -1) whose table_id the company does not list yet to
        /// the given company and branch, so the first run creates the whole list and later runs
        /// add only tables later added to the template.
        /// </summary>
        public void AppendDefaultDownList(int softId, string branch_no)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
            sb.Append("select @softid as softid,@branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down");
            sb.Append(" from cm_trans where softid=-1");
            // The subquery covers every branch of the company, so a table already listed under any
            // branch is not copied again for this branch.
            sb.Append(" and table_id not in(select table_id from cm_trans where softid=@softid)");
            MySqlParameter[] parameters = {
					     new MySqlParameter("@softid", MySqlDbType.Int32, 4),
					     new MySqlParameter("@branch_no", MySqlDbType.VarChar)
				};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;
            DBHelperMySQL.ExecuteSql(sb.ToString(), parameters);
        }

        /// <summary>
        /// 下载指定表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="tableName"></param>
        /// <param name="down_flag"></param>
        public void InSerTabCmtrans(string softid, string tableName, int down_flag)
        {
            // Adds one table to the download list at company level: branch_no 0, not a branch
            // table, upload off, download on. Errors are logged and passed on.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into cm_trans(softid,branch_no,table_id,isbranch,up_flag,down_flag,can_up,can_down)");
                sb.Append(" values (");
                sb.Append("@softid,0,@table_id,0,0,@down_flag,0,1)");
                MySqlParameter[] parameters = {
					     new MySqlParameter("@softid", MySqlDbType.Int32, 4),
					     new MySqlParameter("@table_id", MySqlDbType.VarChar),
					     new MySqlParameter("@down_flag", MySqlDbType.Int32, 4)
				};
                parameters[0].Value = softid;
                parameters[1].Value = tableName;
                parameters[2].Value = down_flag;
                DBHelperMySQL.ExecuteSql(Utils.ToStringEx(sb), parameters);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalGetDownTab), ex);
                throw;
            }
        }
        /// <summary>
        /// 下载指定表
        /// </summary>
        /// <param name="softid"></param>
        public void InSerTabCmtrans(string softid)
        {
            // Copies the template rows the company lacks, like AppendDefaultDownList, but keeps
            // each template row's own branch_no and forces down_flag to -1 instead of copying it.
            // Errors are logged and rethrown.
            try
            {
                StringBuilder sb = new StringBuilder();
                // This insert lists can_down before can_up, and the select keeps the same order,
                // so the columns pair up by position; reordering one list without the other would
                // swap the two flags.
                sb.Append("insert into cm_trans(softid,branch_no,table_id,IsBranch,up_flag,down_flag,can_down,can_up)");
                sb.Append(" select @softid as softid,branch_no,table_id,IsBranch,up_flag,-1 as down_flag,can_down,can_up ");
                sb.Append(" from cm_trans where softid=-1 ");
                // A table_id already listed for the company under any branch is skipped, so
                // repeated calls add only template entries that are new.
                sb.Append(" and table_id not in(select table_id from  cm_trans where softid=@softid)  ");
                MySqlParameter[] parameters = {
					     new MySqlParameter("@softid", MySqlDbType.Int32, 4)
				};
                parameters[0].Value = softid;
                DBHelperMySQL.ExecuteSql(Utils.ToStringEx(sb), parameters);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalGetDownTab), ex);
                throw;
            }
        }
        /// <summary>
        /// 获取门店menu_no
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public string GetMenuCode(string softid,string branch_no)
        {
            string result = string.Empty;
            StringBuilder sb = new StringBuilder();
            sb.Append("select menu_no from bi_branch where softid=@softid and branch_no=@branch_no");
            MySqlParameter[] parameters = {
					     new MySqlParameter("@softid", MySqlDbType.Int32, 4),
					     new MySqlParameter("@branch_no", MySqlDbType.VarChar)
				};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            // The scalar for the company and branch is converted with Utils.ToStringEx. Nothing is
            // caught, so database errors reach the caller.
            result = Utils.ToStringEx(DBHelperMySQL.GetSingle(sb.ToString(), parameters));
            return result;
        }
		 

	}
}
