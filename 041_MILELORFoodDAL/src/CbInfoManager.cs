/*
 * Builds and runs parameterized MySQL statements against bi_cbinfo, whose rows are identified by
 * softid, branch_jg and cb_no. Update only assembles a CommandInfo holding the SQL text and its
 * parameters, and the caller must execute it, while the read methods run their query immediately
 * through DBHelperMySQL. The list-returning reads fetch a DataTable and hand it to the inherited
 * ToModels, which turns it into bi_cookroomParam objects. One read also joins in print styles and
 * printer rows, another returns a single name, and GetRedisData selects every column for a branch,
 * logging any failure before rethrowing it.
 */
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using System;
using System.Collections.Generic;
using MILELOR.Food.Model.PrintModel;
using MySql.Data.MySqlClient;
using System.Data;
using System.Text;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 餐厅信息实现类
    /// </summary>
    public class CbInfoManager : CookRoomCommon, ICbInfoManager
    {
        #region 修改
        /// <summary>
        /// 修改餐厅
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CommandInfo Update(bi_cookroomParam model)
        {
            // The three key columns appear only in the where clause, so softid, cb_no and
            // branch_jg select the row and are never rewritten; cb_name, cb_sort, cb_type and the
            // agreement columns are not set here either.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_cbinfo set ");
            strSql.Append(" cookroom_rule=@cookroom_rule,print_num=@print_num,print_line=@print_line,");
            strSql.Append(" print_type=@print_type,cut_cmd=@cut_cmd,print_name=@print_name,print_id=@print_id,");
            strSql.Append(" cut_cmd_bak=@cut_cmd_bak,print_name_bak=@print_name_bak,print_id_bak=@print_id_bak,print_model_bak=@print_model_bak,add_cmd = @add_cmd, ");
            strSql.Append(" print_port=@print_port,baud_rate=@baud_rate,databits=@databits,stopbits=@stopbits,print_model=@print_model,moredeskmorebill=@moredeskmorebill ");
            strSql.Append(" where softid=@softid and cb_no=@cb_no and branch_jg=@branch_jg");
            // Parameters bind by name, so their order in this array need not follow the SQL; it
            // only has to agree with the indexes used in the assignments below.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
					new MySqlParameter("@cookroom_rule", MySqlDbType.VarChar,6),
					new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					new MySqlParameter("@print_line", MySqlDbType.Int32,4),
					new MySqlParameter("@print_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@cut_cmd", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_id", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_port", MySqlDbType.VarChar,10),
					new MySqlParameter("@baud_rate", MySqlDbType.VarChar,10),
					new MySqlParameter("@databits", MySqlDbType.Int32,4),
					new MySqlParameter("@stopbits", MySqlDbType.Int32,4),
					new MySqlParameter("@print_model", MySqlDbType.VarChar,50),
                    new MySqlParameter("@cut_cmd_bak", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_name_bak", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_id_bak", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_model_bak", MySqlDbType.VarChar,50),
					new MySqlParameter("@add_cmd", MySqlDbType.VarChar,50),
					new MySqlParameter("@moredeskmorebill", MySqlDbType.VarChar,1)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.cb_no;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.cookroom_rule;
            parameters[4].Value = model.print_num;
            parameters[5].Value = model.print_line;
            parameters[6].Value = model.print_type;
            parameters[7].Value = model.cut_cmd;
            parameters[8].Value = model.print_name;
            parameters[9].Value = model.print_id;
            parameters[10].Value = model.print_port;
            parameters[11].Value = model.baud_rate;
            parameters[12].Value = model.databits;
            parameters[13].Value = model.stopbits;
            parameters[14].Value = model.print_model;
            parameters[15].Value = model.cut_cmd_bak;
            parameters[16].Value = model.print_name_bak;
            parameters[17].Value = model.print_id_bak;
            parameters[18].Value = model.print_model_bak;
            parameters[19].Value = model.add_cmd;
            // The boolean is stored as a one-character flag: true becomes "1" and false becomes
            // "0", which fits the VarChar length of 1 declared for this parameter.
            parameters[20].Value = model.moredeskmorebill ? "1" : "0";
            // Nothing is executed here; the caller must run the returned CommandInfo, and a key
            // that matches no row then updates nothing.
            return new CommandInfo(parameters, strSql.ToString());
        }
        #endregion

        #region 查询
        /// <summary>
        /// 获取餐厅名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="cb_no"></param>
        /// <returns></returns>
        public string GetName(int softid, string branch_jg, string cb_no)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            // Reads only cb_name, for the room addressed by the full three-part key.
            strSql.Append("select cb_name from bi_cbinfo ");
            strSql.Append("  where softid=@softid and branch_jg=@branch_jg and cb_no=@cb_no ");
            parameters = new MySqlParameter[] {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = cb_no;
            // The raw result of GetSingle is not cast; it is converted with Utils.ToStringEx, so
            // the caller always gets that helper's string form of whatever comes back.
            object obj = DBHelperMySQL.GetSingle(strSql.ToString(), parameters);

            return Utils.ToStringEx(obj);
        }

        /// <summary>
        /// 查询餐厅信息
        /// </summary>
        /// <returns></returns>
        private DataTable GetCookroomDT(int softid, string branch_jg, string cb_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,cb_no,branch_jg,cb_sort,cb_type,cb_name,cookroom_rule,print_num ");
            strSql.Append(" ,print_line,print_type,cut_cmd,print_name,print_id,print_port,baud_rate,print_agreement ");
            strSql.Append(" ,other_agreement,databits,stopbits,print_model ");
            strSql.Append(" ,print_name_bak,print_id_bak,print_model_bak,cut_cmd_bak,add_cmd,moredeskmorebill ");
            strSql.Append(" from bi_cbinfo ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg");
            // cb_no is an optional filter: null, empty or whitespace leaves it out, so every room
            // of the branch is returned sorted by cb_no; otherwise only rows with that cb_no are
            // returned.
            if (!string.IsNullOrWhiteSpace(cb_no))
            {
                strSql.Append(" and cb_no=@cb_no ");
            }
            strSql.Append(" order by cb_no");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            // @cb_no is always supplied, even when the optional filter was left out of the SQL
            // text.
            parameters[2].Value = cb_no;
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="cb_no"></param>
        /// <returns></returns>
        public List<bi_cookroomParam> Get(int softid, string branch_jg, string cb_no)
        {

            // ToModels maps the table from GetCookroomDT, with the columns selected there, to
            // bi_cookroomParam objects.
            DataTable dt = GetCookroomDT(softid, branch_jg, cb_no);
            return ToModels(dt);
        }
        /// <summary>
        /// 查询餐厅信息
        /// </summary>
        /// <returns></returns>
        private DataTable GetCookroomTable(bi_cookroomParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // c.print_name is renamed style_name so it does not clash with the room's own
            // a.print_name, which keeps its column name in the result.
            strSql.Append("select a.softid,a.cb_no,branch_jg,cb_sort,cb_type,cb_name,b.print_style,b.print_no,c.print_name as style_name,print_num ");
            // The printer's cookroom_rule overrides the room's unless it is null or empty:
            // c.cookroom_rule = 'A' gives 'A', while '' or null falls back to a.cookroom_rule.
            strSql.Append(",case when c.cookroom_rule is null then a.cookroom_rule when c.cookroom_rule='' then a.cookroom_rule else  c.cookroom_rule  end as cookroom_rule ");
            strSql.Append(" ,print_num,print_line,a.print_type,cut_cmd,a.print_name,print_id,print_port,baud_rate,print_agreement ");
            strSql.Append(" ,cut_cmd_bak,a.print_name_bak,print_id_bak,print_model_bak,add_cmd ");
            strSql.Append(" ,other_agreement,databits,stopbits,print_model,moredeskmorebill");
            // The comma joins are inner joins. A room with no bi_cbstyle row, or whose style names
            // a print_no absent from bi_printinfo, is left out, and a room with two matching style
            // rows comes back twice.
            strSql.Append(" from bi_cbinfo a ,bi_cbstyle b,bi_printinfo c ");
            strSql.Append(" where a.softid=b.softid and a.cb_no=b.cb_no and a.softid=c.softid and b.print_no=c.print_no ");
            strSql.Append(" and a.softid=@softid and a.branch_jg=@branch_jg");
            // cb_no, print_style and print_no are each optional, and a blank one adds no
            // condition. A model filled in only with softid and branch_jg therefore lists every
            // style of every room in the branch.
            if (!string.IsNullOrWhiteSpace(model.cb_no))
            {
                strSql.Append(" and a.cb_no=@cb_no ");
            }
            if (!string.IsNullOrWhiteSpace(model.print_style))
            {
                strSql.Append(" and b.print_style=@print_style ");
            }
            if (!string.IsNullOrWhiteSpace(model.print_no))
            {
                strSql.Append(" and b.print_no=@print_no ");
            }
            strSql.Append(" order by a.cb_no");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
                    new MySqlParameter("@print_style", MySqlDbType.VarChar,2),
					new MySqlParameter("@print_no", MySqlDbType.VarChar,6)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.cb_no;
            parameters[3].Value = model.print_style;
            parameters[4].Value = model.print_no;
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<bi_cookroomParam> Get(bi_cookroomParam model)
        {
            // The list from ToModels is passed on unchanged, and a null from ToModels stays null
            // for the caller.
            DataTable dt = GetCookroomTable(model);
            List<bi_cookroomParam> models = ToModels(dt);
            if (models == null)
            {
                return null;
            }
            else
            {
                return models;
            }

        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public List<bi_cookroomParam> GetRedisData(int softid, string branch_jg)
        {
            // The list starts empty and is replaced by the ToModels result once the query
            // succeeds. Any exception leaves the method through the rethrow, so this list is then
            // not returned.
            List<bi_cookroomParam> lstStyles = new List<bi_cookroomParam>();
            // Any database or mapping error is logged and then rethrown to the caller.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;
                // select * pulls every bi_cbinfo column for the branch, with no cb_no filter and
                // no ordering, unlike GetCookroomDT.
                DataTable dt = DBHelperMySQL.QueryTable("select * from bi_cbinfo where softid=@softid and branch_jg=@branch_jg", parameters);
                lstStyles = ToModels(dt);

            }
            catch (Exception ex)
            {
                // The error is logged under this object's runtime type before the bare throw,
                // which keeps the original stack trace.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return lstStyles;
        }
        #endregion
    }
}
