/*
 * Builds and runs SQL against the pos_sheetno table, which keeps one max_flow counter for each
 * combination of shop (softid), branch_no, jh_no and business date. Exist and Exists test whether
 * the row is there, and GetMaxSheet reads the counter. The Add and Update overloads either write
 * the counter at once or only return a CommandInfo for the caller to run. AddOrUpdate runs Exist
 * first and then picks the insert or the guarded update, so the choice reflects the table at the
 * moment of the check. Methods taking a pos_sheetnoParam use today's date from
 * DateTimeEx.GetNowDate, while the others use the oper_txt passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.Data;
using MILELOR.Food.Model; using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.ZalmeRia 
{
    /// <summary>
    /// 表  POS_SHEETNO 的数据 访问层类: SheetNoManager
    /// </summary>
    public class SheetNoManager : ISheetNoManager
    {
        #region   成员方法
             /// <summary>
        /// 判断记录是否存在
        /// </summary>
        public bool Exist(int softid, string branch_jg, string jh_no, string oper_txt)
        {
            // Checks against the date given in oper_txt rather than today's date, and AddOrUpdate
            // relies on this check to decide between insert and update.
            DbHelper helper = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_sheetno");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar),
					new SqlParameter("@jh_no", SqlDbType.VarChar),
					new SqlParameter("@oper_date", SqlDbType.VarChar)};
            parameters[0].Value = softid;
            // Only the first four characters of branch_jg are used as branch_no, for example
            // "010203" becomes "0102"; a null or shorter string throws before any query runs.
            parameters[1].Value = branch_jg.Substring(0, 4);
            // Null arguments become DBNull, and in SQL an equality test against NULL is not true,
            // so a null jh_no or oper_txt makes the count zero and the method return false.
            parameters[2].Value = (object)jh_no ?? DBNull.Value;
            parameters[3].Value = (object)oper_txt ?? DBNull.Value;
            return helper.Exists(strSql.ToString(), parameters);
         }

        /// <summary>
        /// 判断是否存在该记录
        /// </summary>
        public bool Exists(pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_sheetno");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = DateTimeEx.GetNowDate;//如果时间入数据库那么时间会更改，导致pos_master 与pos_sheetno中时间不一致
            parameters[3].Value = model.jh_no;
            // Unlike Exist, branch_no is taken from the model as it is, without cutting it to four
            // characters.
            return new DbHelper(model.softid).Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 更新调整号
        /// </summary>
        public CommandInfo Update(int softid,string branch_jg,string jh_no ,string sheet_no,string oper_txt)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_sheetno set ");
            strSql.Append("max_flow=@max_flow");
            // The extra max_flow<@max_flow test means this statement only raises the counter: if
            // the stored value is already equal or higher, it affects no rows.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date and max_flow<@max_flow");
            SqlParameter[] parameters = {
					new SqlParameter("@max_flow", SqlDbType.Int,11),
					new SqlParameter("@softid", SqlDbType.Int,11),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10)};
            // Removes every 'R' from sheet_no and keeps the last five characters, for example
            // "R1234567" becomes "1234567" and then "34567". The string goes into an Int
            // parameter, and fewer than five remaining characters throw
            // ArgumentOutOfRangeException.
            parameters[0].Value = sheet_no.Replace("R","").Substring(sheet_no.Replace("R", "").Length-5,5);//截取最后几位
            parameters[1].Value = softid;
            parameters[2].Value = branch_jg.Substring(0, 4);
            parameters[3].Value = jh_no;
            parameters[4].Value = oper_txt;
            // Only builds the command; nothing is sent to the database here.
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新调整号
        /// </summary>
        public CommandInfo Update(int softid, string branch_jg, string jh_no, int flowId, string oper_txt) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_sheetno set ");
            strSql.Append("max_flow=@max_flow");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date and max_flow<@max_flow");
            SqlParameter[] parameters = {
					new SqlParameter("@max_flow", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int,11),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10)};
            // The flow number arrives as an int, so no sheet number parsing is needed; the same
            // raise-only guard as the string overload applies.
            parameters[0].Value = flowId;
            parameters[1].Value = softid;
            parameters[2].Value = branch_jg.Substring(0, 4);
            parameters[3].Value = jh_no;
            parameters[4].Value = oper_txt;
            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加调整号
        /// </summary>
        public CommandInfo Add(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt) {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_sheetno(");
            strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,11),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),
					new SqlParameter("@max_flow", SqlDbType.Int,11)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg.Substring(0, 4);
            parameters[2].Value = jh_no;
            parameters[3].Value = oper_txt;
            // This overload takes the last five characters of sheet_no without removing 'R', so
            // the tail of the sheet number must already be digits for the Int parameter; a
            // sheet_no shorter than five characters throws.
            parameters[4].Value = sheet_no.Substring(sheet_no.Length - 5,5);
            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加调整号
        /// </summary>
        public CommandInfo Add(int softid, string branch_jg, string jh_no, int flowId, string oper_txt) {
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
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg.Substring(0, 4);
            parameters[2].Value = jh_no;
            parameters[3].Value = oper_txt;
            // The supplied flowId becomes the starting counter of the new row.
            parameters[4].Value = flowId;
            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(pos_sheetnoParam model)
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
            // A row inserted from a model is always dated today and starts its counter at 1,
            // whatever the model's own oper_date and max_flow hold.
            parameters[3].Value = DateTimeEx.GetNowDate;
            parameters[4].Value = 1;
            // Executes at once, unlike the overloads that return a CommandInfo.
            return new DbHelper(model.softid).ExecuteSql(strSql.ToString(),parameters);
        }

        /// <summary>
        /// 获取账单最大号
        /// </summary>
        /// <param name="model">查询条件（门店、营业处、机号）</param>
        /// <returns>账单最大号</returns>
        public int GetMaxSheet(pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // max() yields NULL when no row matches today's key; Utils.ToIntEx converts whatever
            // GetSingle returns into the int result.
            strSql.Append("select max(max_flow) from pos_sheetno");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = DateTimeEx.GetNowDate;
            parameters[3].Value = model.jh_no;
            return Utils.ToIntEx(new DbHelper(model.softid).GetSingle(strSql.ToString(), parameters));
        }

        public CommandInfo AddOrUpdate(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt)
        {
            // Only the Exist query runs here; the chosen insert or update comes back unexecuted,
            // so the caller controls when it runs. The two string overloads differ: Update strips
            // 'R' from sheet_no before taking its last five characters, and Add does not.
            CommandInfo cmd=null;
            if (Exist(softid, branch_jg, jh_no, oper_txt))
            {
                cmd = Update(softid, branch_jg, jh_no, sheet_no, oper_txt);
            }
            else
            {
                cmd = Add(softid, branch_jg, jh_no, sheet_no, oper_txt);
            }
            return cmd;
        }
        /// <summary>
        /// 新增或者更新
        /// </summary>
        /// <param name="softid">门店ID</param>
        /// <param name="branch_jg">营业处</param>
        /// <param name="jh_no">机号</param>
        /// <param name="flowId">流水号</param>
        /// <param name="oper_txt">营业日</param>
        public bool AddOrUpdate(int softid, string branch_jg, string jh_no, int flowId, string oper_txt)
        {
            CommandInfo cmd = null;
            if (Exist(softid, branch_jg, jh_no, oper_txt))
            {
                cmd = Update(softid, branch_jg, jh_no, flowId, oper_txt);
            }
            else
            {
                cmd = Add(softid, branch_jg, jh_no, flowId, oper_txt);
            }
            // Runs the chosen command at once on a new DbHelper for the same softid and returns
            // ExecuteSql's result.
            return new DbHelper(softid).ExecuteSql(cmd.CommandText,cmd.Parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_sheetno set ");
            strSql.Append("max_flow=@max_flow");
            // This statement has no max_flow guard, so it can also lower the counter. It matches
            // on model.oper_date instead of today's date.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
            SqlParameter[] parameters = {
					new SqlParameter("@max_flow", SqlDbType.Int,11),
					new SqlParameter("@softid", SqlDbType.Int,11),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10)};
            parameters[0].Value = model.max_flow;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_no;
            parameters[3].Value = model.jh_no;
            parameters[4].Value = model.oper_date;
            return new DbHelper(model.softid).ExecuteSql(strSql.ToString(),parameters);
        }

        public List<string> GetUpSheetNo(int softid, string oper_date)
        {
            // Reads from pos_master rather than pos_sheetno: it returns the shop's sheet numbers
            // of type '11' whose oper_date is on or after the given value, sorted by sheet_no.
            List<string> list = new List<string>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select sheet_no from pos_master ");
            strSql.Append(string.Format(" where softid={0} and sheet_type='11' ", softid));
            strSql.Append(" and oper_date>=@oper_date order by sheet_no ");  
            SqlParameter[] parameters = {
					new SqlParameter("@oper_date", SqlDbType.VarChar)};
            parameters[0].Value = oper_date ?? string.Empty;
            try
            {
                DataTable dt = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each sheet_no value goes through Utils.ToStringEx; when no rows match,
                        // the list comes back empty rather than null.
                        list.Add (Utils.ToStringEx(dr["sheet_no"]));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return list;
        }
        #endregion  成员方法
    }
}
