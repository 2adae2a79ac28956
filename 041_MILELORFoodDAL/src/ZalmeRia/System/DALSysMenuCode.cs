using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.System
{
    /// <summary>
    /// Data access for the shortcut menu codes in sys_menu_code, per softid, branch and terminal.
    /// code_value holds the entry's position within its code_type and menu_type.
    /// </summary>
    public class DALSysMenuCode : SysMenuCodeCommon, IDALSysMenuCode
    {
        private const string Fields = " softid, branch_no, jh_no, code_no, code_type, menu_type, code_key, code_name, code_value, code_model, code_hotkey, more_flag, code_grant ";

        private static SqlParameter[] KeyParams(int softid, string branch_no, string jh_no, string code_type, string menu_type)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@branch_no", SqlDbType.VarChar, 10),
                new SqlParameter("@jh_no", SqlDbType.VarChar, 10),
                new SqlParameter("@code_type", SqlDbType.VarChar, 10),
                new SqlParameter("@menu_type", SqlDbType.VarChar, 10)
            };
            parameters[0].Value = softid;
            parameters[1].Value = (object)branch_no ?? DBNull.Value;
            parameters[2].Value = (object)jh_no ?? DBNull.Value;
            parameters[3].Value = (object)code_type ?? DBNull.Value;
            parameters[4].Value = (object)menu_type ?? DBNull.Value;
            return parameters;
        }

        private static SqlParameter[] KeyParams(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort)
        {
            return KeyParams(softid, branch_no, jh_no, code_type, menu_type).Concat(new[] { new SqlParameter("@sort", SqlDbType.Int) { Value = sort } }).ToArray();
        }

        /// <summary>
        /// The entries after position sort, each with its position moved up by one, ready to be
        /// written back with Update once the entry at sort is deleted.
        /// </summary>
        public List<sys_menuCodeParam> SelectMenu(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid, branch_no, jh_no, code_no, code_type, menu_type, code_key, code_name, cast(cast(code_value as int)-1 as varchar(50)) as code_value, code_model, code_hotkey, more_flag, code_grant from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and cast(code_value as int)>@sort");
            strSql.Append(" order by cast(code_value as int)");
            return ToModel(new DbHelper(softid).QueryTable(strSql.ToString(), KeyParams(softid, branch_no, jh_no, code_type, menu_type, sort)));
        }

        /// <summary>
        /// The entry at position sort, or null when there is none.
        /// </summary>
        public sys_menuCodeParam SelectMenuS(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select" + Fields + "from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and cast(code_value as int)=@sort");
            return ToModel(new DbHelper(softid).QueryTable(strSql.ToString(), KeyParams(softid, branch_no, jh_no, code_type, menu_type, sort))).FirstOrDefault();
        }

        public bool Delete(int softid, string branch_no, string jh_no, string code_no, string code_type, string menu_type)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and code_no=@code_no");
            SqlParameter[] parameters = KeyParams(softid, branch_no, jh_no, code_type, menu_type).Concat(new[] { new SqlParameter("@code_no", SqlDbType.VarChar, 10) { Value = code_no } }).ToArray();
            return new DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Gives the next sort position within one code and menu type, so new entries go to the
        /// end.
        /// </summary>
        public int GetSysMenuSort(int softId, string branchNo, string jhNo, string codeType, string menuType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select isnull(max(cast(code_value as int)),0)+1 from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type");
            return Utils.ToIntEx(new DbHelper(softId).GetSingle(strSql.ToString(), KeyParams(softId, branchNo, jhNo, codeType, menuType)));
        }

        /// <summary>
        /// Gives the next code number for a terminal of a branch.
        /// </summary>
        public int GetSysMenuCodeNo(int softId, string branchNo, string jhNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select isnull(max(cast(code_no as int)),0)+1 from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no");
            return Utils.ToIntEx(new DbHelper(softId).GetSingle(strSql.ToString(), KeyParams(softId, branchNo, jhNo, null, null)));
        }

        private static CommandInfo InsertCommand(sys_menuCodeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into sys_menu_code(" + Fields + ", last_date)");
            strSql.Append(" values(@softid, @branch_no, @jh_no, @code_no, @code_type, @menu_type, @code_key, @code_name, @code_value, @code_model, @code_hotkey, @more_flag, @code_grant, getdate())");
            return new CommandInfo(strSql.ToString(), ModelParams(model));
        }

        private static CommandInfo UpdateCommand(sys_menuCodeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update sys_menu_code set code_key=@code_key, code_name=@code_name, code_value=@code_value, code_model=@code_model,");
            strSql.Append(" code_hotkey=@code_hotkey, more_flag=@more_flag, code_grant=@code_grant, last_date=getdate()");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and code_no=@code_no");
            return new CommandInfo(strSql.ToString(), ModelParams(model));
        }

        private static SqlParameter[] ModelParams(sys_menuCodeParam model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int) { Value = model.softid },
                new SqlParameter("@branch_no", SqlDbType.VarChar, 10) { Value = model.branch_no },
                new SqlParameter("@jh_no", SqlDbType.VarChar, 10) { Value = model.jh_no },
                new SqlParameter("@code_no", SqlDbType.VarChar, 10) { Value = model.code_no },
                new SqlParameter("@code_type", SqlDbType.VarChar, 10) { Value = model.code_type },
                new SqlParameter("@menu_type", SqlDbType.VarChar, 10) { Value = model.menu_type },
                new SqlParameter("@code_key", SqlDbType.VarChar, 50) { Value = model.code_key },
                new SqlParameter("@code_name", SqlDbType.VarChar, 50) { Value = model.code_name },
                new SqlParameter("@code_value", SqlDbType.VarChar, 50) { Value = model.code_value },
                new SqlParameter("@code_model", SqlDbType.VarChar, 10) { Value = model.code_model },
                new SqlParameter("@code_hotkey", SqlDbType.VarChar, 50) { Value = model.code_hotkey },
                new SqlParameter("@more_flag", SqlDbType.VarChar, 10) { Value = model.more_flag },
                new SqlParameter("@code_grant", SqlDbType.VarChar, 50) { Value = model.code_grant }
            };
            foreach (SqlParameter p in parameters)
            {
                if (p.Value == null)
                    p.Value = DBNull.Value;
            }
            return parameters;
        }

        public bool Add(List<sys_menuCodeParam> models)
        {
            return models.Count > 0 && new DbHelper(models[0].softid).ExecuteSqlTran(models.Select(InsertCommand).ToList()) > 0;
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
            string strSql = "select count(1) from sys_menu_code where softid=@softid and branch_no=@branch_no and jh_no=@jh_no";
            return Utils.ToIntEx(new DbHelper(param.softid).GetSingle(strSql, KeyParams(param.softid, param.branch_no, param.jh_no, null, null))) > 0;
        }

        public int count(sys_menuCodeParam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type and code_no=@code_no");
            return Utils.ToIntEx(new DbHelper(param.softid).GetSingle(strSql.ToString(), ModelParams(param)));
        }

        public bool Update(List<sys_menuCodeParam> models)
        {
            return models.Count > 0 && new DbHelper(models[0].softid).ExecuteSqlTran(models.Select(UpdateCommand).ToList()) > 0;
        }

        public bool Update(sys_menuCodeParam model)
        {
            CommandInfo cmd = UpdateCommand(model);
            return new DbHelper(model.softid).ExecuteSqlCount(cmd.CommandText, cmd.Parameters) > 0;
        }

        /// <summary>
        /// Number of entries in one code and menu type.
        /// </summary>
        public int Sort(int softid, string branch_jg, string jhNo, string code_type, string menu_type)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from sys_menu_code");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and code_type=@code_type and menu_type=@menu_type");
            return Utils.ToIntEx(new DbHelper(softid).GetSingle(strSql.ToString(), KeyParams(softid, branch_jg, jhNo, code_type, menu_type)));
        }

        /// <summary>
        /// The grant of a menu code, looked up by its key.
        /// </summary>
        public string GetSysCodeGrant(int softId, string codeKey)
        {
            string strSql = "select top 1 code_grant from sys_menu_code where softid=@softid and code_key=@code_key";
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int) { Value = softId },
                new SqlParameter("@code_key", SqlDbType.VarChar, 50) { Value = (object)codeKey ?? DBNull.Value }
            };
            return Utils.ToStringEx(new DbHelper(softId).GetSingle(strSql, parameters));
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
            DbHelper dbHelper = new DbHelper(condition.softid);
            int total = Utils.ToIntEx(dbHelper.GetSingle("select count(1) from sys_menu_code" + where, KeyParams(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type)));
            iPageSize = (total + rows - 1) / rows;
            SqlParameter[] parameters = KeyParams(condition.softid, condition.branch_no, condition.jh_no, condition.code_type, condition.menu_type).Concat(new[] {
                new SqlParameter("@skip", SqlDbType.Int) { Value = (Math.Max(condition.iPageIndex, 1) - 1) * rows },
                new SqlParameter("@rows", SqlDbType.Int) { Value = rows } }).ToArray();
            return ToModel(dbHelper.QueryTable("select" + Fields + "from sys_menu_code" + where + " order by code_type, menu_type, cast(code_value as int) offset @skip rows fetch next @rows rows only", parameters));
        }
    }
}
