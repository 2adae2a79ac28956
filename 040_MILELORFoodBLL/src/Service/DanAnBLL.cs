/*
 * Builds the count and page queries for the download flow against two stores: SQL Server through a
 * per-company DbHelper and MySQL through DBHelperMySQL. Every windowed query reuses ChangeWhere
 * and a parameter set from SqlParams or MySqlParams, so count and page calls share the same bounds
 * and softid rule. Only table names are spliced into the SQL, after identifier quoting. Counts and
 * pages agree only when they are given the same iLocalChange and iMaxChange.
 */
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
namespace MILELOR.Food.BLL.Service
{
    #region 账表统计
    /// <summary>
    /// 档案下载：BLFile 按表取变更编号、记录数和分页记录。DownloadTxtPage 读企业库（DbHelper），
    /// LocalDownloadTxtPage 读本地库（DBHelperMySQL）。记录按 last_change 落在
    /// (iLocalChange, iMaxChange] 之间取；sWhere 为 "0" 的表是各企业共用的（softid 0）。
    /// </summary>
    public class DanAnBLL
    {
        /// <summary>
        /// 表的最大变更编号（sys_lastchg.max_flow）
        /// </summary>
        public int GetLastChange(LoginUserParam userInfo, DownTabParam param)
        {
            // The value comes from BizDownData.CountTab and is converted with ToIntEx. Pass it as
            // iMaxChange to the calls below so counts and pages cover the same window.
            return BizDownData.CountTab(userInfo, param).ToIntEx();
        }

        /// <summary>
        /// 待下载的记录数
        /// </summary>
        public int GetTabCount(LoginUserParam userInfo, DownTabParam param, int iMaxChange)
        {
            string sql = "select count(1) from " + SqlName(param.sTablename) + " where " + ChangeWhere;
            // The DbHelper is built for the user's company, while the softid parameter may be 0
            // for shared tables.
            return new DbHelper(userInfo.iSoftid.ToIntEx()).GetSingle(sql, SqlParams(userInfo, param, iMaxChange)).ToIntEx();
        }

        /// <summary>
        /// 第 tabIndex 页（从 0 起，每页 perPage 条）待下载的记录
        /// </summary>
        public DataTable GetMaxRecord(LoginUserParam userInfo, DownTabParam param, int iMaxChange, int perPage, int tabIndex)
        {
            // Example: tabIndex 2 with perPage 500 skips 1000 rows and returns rows 1001 to 1500
            // in last_change order.
            string sql = string.Format("select * from {0} where {1} order by last_change offset {2} rows fetch next {3} rows only",
                SqlName(param.sTablename), ChangeWhere, tabIndex * perPage, perPage);
            return new DbHelper(userInfo.iSoftid.ToIntEx()).QueryTable(sql, SqlParams(userInfo, param, iMaxChange));
        }

        /// <summary>
        /// 本企业 iLocalChange 之后变更的菜品
        /// </summary>
        public DataTable GetItemRecord(int softid, string branch_no, int iLocalChange, string sOldMenu, bool is_bak)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@local_change", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = iLocalChange;
            // Filters on the given softid only, with no upper change bound and without the shared
            // softid 0 rows.
            return new DbHelper(softid).QueryTable("select * from bi_item where softid=@softid and last_change>@local_change order by last_change", parameters);
        }

        /// <summary>
        /// 本地库里表的下载标识（cm_trans.down_flag）
        /// </summary>
        public int GetDownFlag(LoginUserParam userInfo, DownTabParam param)
        {
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@table_id", MySqlDbType.VarChar)};
            parameters[0].Value = userInfo.iSoftid;
            parameters[1].Value = param.sTablename;
            // Rows for the company and shared rows with softid 0 are both considered, and the
            // larger down_flag wins.
            return DBHelperMySQL.GetSingle("select max(down_flag) from cm_trans where (softid=@softid or softid=0) and table_id=@table_id", parameters).ToIntEx();
        }

        /// <summary>
        /// 本地库待下载的记录数
        /// </summary>
        public int LocalGetTabCount(LoginUserParam userInfo, DownTabParam param, int iMaxChange)
        {
            string sql = "select count(1) from " + MySqlName(param.sTablename) + " where " + ChangeWhere;
            return DBHelperMySQL.GetSingle(sql, MySqlParams(userInfo, param, iMaxChange)).ToIntEx();
        }

        /// <summary>
        /// 本地库待下载的记录；perPage 为 0 时取全部，否则取第 part 页
        /// </summary>
        public DataTable New_GetMaxRecord(LoginUserParam userInfo, DownTabParam param, int iMaxChange, int perPage, int part)
        {
            string sql = "select * from " + MySqlName(param.sTablename) + " where " + ChangeWhere + " order by last_change";
            if (perPage > 0)
            {
                // Example: part 3 with perPage 100 appends limit 300,100, which returns the 301st
                // to 400th rows.
                sql += string.Format(" limit {0},{1}", part * perPage, perPage);
            }
            return DBHelperMySQL.QueryTable(sql, MySqlParams(userInfo, param, iMaxChange));
        }

        /// <summary>
        /// Example: iLocalChange 40 and iMaxChange 55 select last_change 41 to 55; 40 is excluded
        /// and 55 is included.
        /// </summary>
        private const string ChangeWhere = "softid=@softid and last_change>@local_change and last_change<=@max_change";

        private static int SoftId(LoginUserParam userInfo, DownTabParam param)
        {
            // sWhere "0" marks a shared table, so the query filters on softid 0 instead of the
            // user's company.
            return param.sWhere == "0" ? 0 : userInfo.iSoftid.ToIntEx();
        }

        private static SqlParameter[] SqlParams(LoginUserParam userInfo, DownTabParam param, int iMaxChange)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@softid", SqlDbType.Int),
                new SqlParameter("@local_change", SqlDbType.Int),
                new SqlParameter("@max_change", SqlDbType.Int)};
            // SqlParams and MySqlParams set the same three values in the same order, so both
            // stores apply identical windows.
            parameters[0].Value = SoftId(userInfo, param);
            parameters[1].Value = param.iLocalChange;
            parameters[2].Value = iMaxChange;
            return parameters;
        }

        private static MySqlParameter[] MySqlParams(LoginUserParam userInfo, DownTabParam param, int iMaxChange)
        {
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@local_change", MySqlDbType.Int32),
                new MySqlParameter("@max_change", MySqlDbType.Int32)};
            parameters[0].Value = SoftId(userInfo, param);
            parameters[1].Value = param.iLocalChange;
            parameters[2].Value = iMaxChange;
            return parameters;
        }

        // The table name comes from the client request; it is quoted as an identifier.
        private static string SqlName(string table)
        {
            // Example: a]b becomes [a]]b], so the whole value stays one identifier.
            return "[" + table.Replace("]", "]]") + "]";
        }

        private static string MySqlName(string table)
        {
            // The same rule for MySQL: a`b becomes `a``b`.
            return "`" + table.Replace("`", "``") + "`";
        }
    }
    #endregion
}
