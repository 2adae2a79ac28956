/*
 * Builds parameterized MySQL commands for the bi_cbstyle table without running them. Delete and
 * Add each put together SQL text and a matching parameter array and return both wrapped in a
 * CommandInfo, which the caller executes elsewhere.
 */
using System;
using MILELOR.Food.DAL.Interface;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Text;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Holds no state, so each call builds a fresh, independent command.
    /// </summary>
    public class CookStyleManager : ICookStyleManager
    {
        /// <summary>
        /// 根据门店号，单据号和厨打方案删除除菜样式
        /// </summary>
        /// <param name="softid">门店号</param>
        /// <param name="cb_no">单据号</param>
        /// <returns></returns>
        public CommandInfo Delete(int? softid, String cb_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_cbstyle");
            // Both softid and cb_no must match, so only the rows for that store and document
            // number are removed.
            strSql.Append(" where softid=@softid and  cb_no=@cb_no ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@cb_no", MySqlDbType.VarChar,6)
                                          };
            // The parameter order must follow the array above, because values are set by index
            // rather than by name.
            parameters[0].Value = softid;
            parameters[1].Value = cb_no;
            
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(int? softid, String cb_no, String print_style, String print_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_cbstyle(softid,cb_no,print_style,print_no,last_date,last_change)");
            strSql.Append(" values (@softid,@cb_no,@print_style,@print_no,@last_date,@last_change)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@print_style", MySqlDbType.Int32,2),
					new MySqlParameter("@print_no", MySqlDbType.VarChar,6),
                    new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4)};
            parameters[0].Value = softid;
            parameters[1].Value = cb_no;
            parameters[2].Value = print_style;
            parameters[3].Value = print_no;
            // last_date is read from this process's clock when the command is built, not when it
            // later runs.
            parameters[4].Value = DateTime.Now;
            // Every new row starts with last_change fixed at 1, whatever the caller passes.
            parameters[5].Value = 1;
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }

    }
}
