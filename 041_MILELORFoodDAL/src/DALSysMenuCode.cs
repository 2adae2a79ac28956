using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Data access for the shortcut menu codes in sys_menu_code, per softid, branch and terminal.
    /// code_value holds the entry's position within its code_type and menu_type.
    /// </summary>
    public class DALSysMenuCode : SysMenuCodeCommon, IDALSysMenuCode
    {
        private const string Fields = " softid, branch_no, jh_no, code_no, code_type, menu_type, code_key, code_name, code_value, code_model, code_hotkey, more_flag, code_grant ";

        private static MySqlParameter[] KeyParams(int softid, string branch_no, string jh_no, string code_type, string menu_type)
        {
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@branch_no", MySqlDbType.VarChar, 10),
                new MySqlParameter("@jh_no", MySqlDbType.VarChar, 10),
                new MySqlParameter("@code_type", MySqlDbType.VarChar, 10),
                new MySqlParameter("@menu_type", MySqlDbType.VarChar, 10),
                new MySqlParameter("@sort", MySqlDbType.Int32)
            };
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;
            parameters[3].Value = code_type;
            parameters[4].Value = menu_type;
            return parameters;
        }

        /// <summary>
        /// The entries after position sort, each with its position moved up by one, ready to be
        /// written back with Update once the entry at sort is deleted.
        /// </summary>
        public List<sys_menuCodeParam> SelectMenu(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid, branch_no, jh_no, code_no, code_type, menu_type, code_key, code_name, cast(cast(code_value as signed)-1 as char) as code_value, code_model, code_hotkey, more_flag, code_grant from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and cast(code_value as signed)>@sort");
            strSql.Append(" order by cast(code_value as signed)");
            MySqlParameter[] parameters = KeyParams(softid, branch_no, jh_no, code_type, menu_type);
            parameters[5].Value = sort;
            return ToModel(DBHelperMySQL.QueryTable(strSql.ToString(), parameters));
        }

        /// <summary>
        /// The entry at position sort, or null when there is none.
        /// </summary>
        public sys_menuCodeParam SelectMenuS(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select" + Fields + "from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and cast(code_value as signed)=@sort");
            MySqlParameter[] parameters = KeyParams(softid, branch_no, jh_no, code_type, menu_type);
            parameters[5].Value = sort;
            return ToModel(DBHelperMySQL.QueryTable(strSql.ToString(), parameters)).FirstOrDefault();
        }

        public bool Delete(int softid, string branch_no, string jh_no, string code_no, string code_type, string menu_type)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and code_no=@code_no");
            MySqlParameter[] parameters = KeyParams(softid, branch_no, jh_no, code_type, menu_type).Concat(new[] { new MySqlParameter("@code_no", MySqlDbType.VarChar, 10) { Value = code_no } }).ToArray();
            return DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Gives the next sort position within one code and menu type, so new entries go to the
        /// end.
        /// </summary>
        public int GetSysMenuSort(int softId, string branchNo, string jhNo, string codeType, string menuType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ifnull(max(cast(code_value as signed)),0)+1 from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), KeyParams(softId, branchNo, jhNo, codeType, menuType)));
        }

        /// <summary>
        /// Gives the next code number for a terminal of a branch.
        /// </summary>
        public int GetSysMenuCodeNo(int softId, string branchNo, string jhNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ifnull(max(cast(code_no as signed)),0)+1 from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), KeyParams(softId, branchNo, jhNo, null, null)));
        }

        private static CommandInfo InsertCommand(sys_menuCodeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_menu_code(" + Fields + ", last_date)");
            strSql.Append(" values(@softid, @branch_no, @jh_no, @code_no, @code_type, @menu_type, @code_key, @code_name, @code_value, @code_model, @code_hotkey, @more_flag, @code_grant, now())");
            return new CommandInfo(ModelParams(model), strSql.ToString());
        }

        private static CommandInfo UpdateCommand(sys_menuCodeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sys_menu_code set code_key=@code_key, code_name=@code_name, code_value=@code_value, code_model=@code_model,");
            strSql.Append(" code_hotkey=@code_hotkey, more_flag=@more_flag, code_grant=@code_grant, last_date=now()");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and code_no=@code_no");
            return new CommandInfo(ModelParams(model), strSql.ToString());
        }

        private static MySqlParameter[] ModelParams(sys_menuCodeParam model)
        {
            return new MySqlParameter[] {
                new MySqlParameter("@softid", MySqlDbType.Int32) { Value = model.softid },
                new MySqlParameter("@branch_no", MySqlDbType.VarChar, 10) { Value = model.branch_no },
                new MySqlParameter("@jh_no", MySqlDbType.VarChar, 10) { Value = model.jh_no },
                new MySqlParameter("@code_no", MySqlDbType.VarChar, 10) { Value = model.code_no },
                new MySqlParameter("@code_type", MySqlDbType.VarChar, 10) { Value = model.code_type },
                new MySqlParameter("@menu_type", MySqlDbType.VarChar, 10) { Value = model.menu_type },
                new MySqlParameter("@code_key", MySqlDbType.VarChar, 50) { Value = model.code_key },
                new MySqlParameter("@code_name", MySqlDbType.VarChar, 50) { Value = model.code_name },
                new MySqlParameter("@code_value", MySqlDbType.VarChar, 50) { Value = model.code_value },
                new MySqlParameter("@code_model", MySqlDbType.VarChar, 10) { Value = model.code_model },
                new MySqlParameter("@code_hotkey", MySqlDbType.VarChar, 50) { Value = model.code_hotkey },
                new MySqlParameter("@more_flag", MySqlDbType.VarChar, 10) { Value = model.more_flag },
                new MySqlParameter("@code_grant", MySqlDbType.VarChar, 50) { Value = model.code_grant }
            };
        }

        public bool Add(List<sys_menuCodeParam> models)
        {
            return DBHelperMySQL.ExecuteSqlTran(models.Select(InsertCommand).ToList()) > 0;
        }

        /// <summary>
        /// True when the entry's code_no already stands in its code and menu type.
        /// </summary>
        public bool Exists(sys_menuCodeParam param)
        {
            return count(param) > 0;
        }

        /// <summary>
        /// True when the terminal of the branch holds any menu code at all.
        /// </summary>
        public bool AllExists(sys_menuCodeParam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_menu_code where softid=@softid and branch_no=@branch_no and jh_no=@jh_no");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), KeyParams(param.softid, param.branch_no, param.jh_no, null, null))) > 0;
        }

        public int count(sys_menuCodeParam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and code_no=@code_no");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), ModelParams(param)));
        }

        public bool Update(List<sys_menuCodeParam> models)
        {
            return DBHelperMySQL.ExecuteSqlTran(models.Select(UpdateCommand).ToList()) > 0;
        }

        public bool Update(sys_menuCodeParam model)
        {
            CommandInfo cmd = UpdateCommand(model);
            return DBHelperMySQL.ExecuteSql(cmd.CommandText, cmd.MyParameters) > 0;
        }

        /// <summary>
        /// Number of entries in one code and menu type.
        /// </summary>
        public int Sort(int softid, string branch_jg, string jhNo, string code_type, string menu_type)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), KeyParams(softid, branch_jg, jhNo, code_type, menu_type)));
        }

        /// <summary>
        /// The grant of a menu code, looked up by its key.
        /// </summary>
        public string GetSysCodeGrant(int softId, string codeKey)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select code_grant from sys_menu_code where softid=@softid and code_key=@code_key limit 1");
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid", MySqlDbType.Int32) { Value = softId },
                new MySqlParameter("@code_key", MySqlDbType.VarChar, 50) { Value = codeKey }
            };
            return Utils.ToStringEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>
        /// One page of the terminal's entries, filtered by code_type and menu_type when given and
        /// ordered by position. iPageSize returns the number of pages.
        /// </summary>
        public List<sys_menuCodeParam> GetPageLst(sys_menuCodeParam condition, out int iPageSize)
        {
            StringBuilder where = new StringBuilder(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no");
            if (!string.IsNullOrWhiteSpace(condition.code_type))
                where.Append(" and code_type=@code_type");
            if (!string.IsNullOrWhiteSpace(condition.menu_type))
                where.Append(" and menu_type=@menu_type");
            int rows = Math.Max(condition.iPageSize, 1);
            int total = Utils.ToIntEx(DBHelperMySQL.GetSingle("select count(1) from sys_menu_code" + where, KeyParams(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type)));
            iPageSize = (total + rows - 1) / rows;
            MySqlParameter[] parameters = KeyParams(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type).Concat(new[] {
                new MySqlParameter("@skip", MySqlDbType.Int32) { Value = (Math.Max(condition.iPageIndex, 1) - 1) * rows },
                new MySqlParameter("@rows", MySqlDbType.Int32) { Value = rows } }).ToArray();
            return ToModel(DBHelperMySQL.QueryTable("select" + Fields + "from sys_menu_code" + where + " order by code_type, menu_type, cast(code_value as signed) limit @skip, @rows", parameters));
        }

        /// <summary>
        /// All of the terminal's entries for code_type and menu_type, and more_flag when given,
        /// ordered by position. totalCount returns the number of entries.
        /// </summary>
        public List<sys_menuCodeParam> GetDefaultPageLst(sys_menuCodeParam condition, ref int totalCount)
        {
            MySqlParameter[] parameters = KeyParams(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type).Concat(new[] {
                new MySqlParameter("@more_flag", MySqlDbType.VarChar, 10) { Value = condition.more_flag } }).ToArray();
            string where = " where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type";
            if (!string.IsNullOrWhiteSpace(condition.more_flag))
                where += " and more_flag=@more_flag";
            List<sys_menuCodeParam> list = ToModel(DBHelperMySQL.QueryTable("select" + Fields + "from sys_menu_code" + where + " order by cast(code_value as signed)", parameters));
            totalCount = list.Count;
            return list;
        }
    }
}
