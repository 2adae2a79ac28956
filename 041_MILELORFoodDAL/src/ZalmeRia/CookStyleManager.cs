/*
 * Builds, without executing, the statements that maintain bi_cbstyle, the table assigning dispatch
 * styles and printers to stalls. Delete removes all assignments of one stall and Add inserts one
 * assignment, each returned as a CommandInfo. Running a Delete followed by Adds in one batch
 * replaces a stall's whole assignment set.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 出单方式
    /// </summary>
    public class CookStyleManager : CookStyleCommon, MILELOR.Food.DAL.Interface.ICookStyleManager
    {
        /// <summary>
        /// 删除档口方式分配
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="cb_no">档口编号</param>
        /// <returns></returns>
        public CommandInfo Delete(int? softid, string cb_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_cbstyle");
            // Matches only softid and cb_no, not branch_jg, so every style row with that stall
            // number under the softid is removed.
            strSql.Append(" where softid=@softid and  cb_no=@cb_no ");
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@softid", SqlDbType.Int),
				new SqlParameter("@cb_no", SqlDbType.VarChar,6)};
            parameters[0].Value = softid;
            parameters[1].Value = cb_no;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 添加档口出单方式记录
        /// </summary>
        /// <returns></returns>
        public CommandInfo Add(int? softid, string cb_no, string print_style, string print_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_cbstyle(softid,cb_no,print_style,print_no,last_date,last_change)");
            strSql.Append(" values (@softid,@cb_no,@print_style,@print_no,@last_date,@last_change)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@cb_no", SqlDbType.VarChar,6),
                    new SqlParameter("@print_style", SqlDbType.Int,2),
					new SqlParameter("@print_no", SqlDbType.VarChar,6),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4)};
            parameters[0].Value = softid;
            parameters[1].Value = cb_no;
            parameters[2].Value = print_style;
            parameters[3].Value = print_no;
            // last_date takes the local clock when the command is built, not when it runs;
            // last_change is always 1.
            parameters[4].Value = DateTime.Now;
            parameters[5].Value = 1;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

    }
}
