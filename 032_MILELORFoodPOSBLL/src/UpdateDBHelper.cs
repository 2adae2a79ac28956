using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 升级本地数据库: runs the scripts shipped beside the program in Updata.bin (the SQLite file
    /// of PubConstant.SqliteConStr). Its table configure (number, sql) holds the scripts of the
    /// store database (MySQL), configure_log those of the log database (DbOperate.Log). As the
    /// store installer does, each database keeps the number of the last script it ran in
    /// sys_system under sys_id 11111, and only later numbers run; rebuild runs them all again.
    /// </summary>
    public class UpdateDBHelper
    {
        private const string VerSysId = "11111";

        /// <summary>
        /// 升级下载库(门店数据库)
        /// </summary>
        public bool UpdateDown(int softid, bool rebuild)
        {
            if (!File.Exists(ScriptFile))
            {
                return true;
            }
            MySqlParameter[] parameters = {
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@sys_id", MySqlDbType.VarChar, 20) };
            parameters[0].Value = softid;
            parameters[1].Value = VerSysId;
            string number = Utils.ToStringEx(DBHelperMySQL.GetSingle("select sys_value from sys_system where softid=@softid and sys_id=@sys_id", parameters));
            if (string.IsNullOrEmpty(number))
            {
                Log.WriteDebug("数据库版本号获取失败，数据库升级失败");
                return false;
            }
            DataTable scripts = GetScripts("configure", rebuild ? null : number);
            if (scripts.Rows.Count == 0)
            {
                return true;
            }
            foreach (DataRow row in scripts.Rows)
            {
                TransCommon.UpdateDB(Utils.ToStringEx(row["sql"]));
            }
            MySqlParameter[] verParameters = {
                new MySqlParameter("@sys_value", MySqlDbType.VarChar),
                new MySqlParameter("@softid", MySqlDbType.Int32),
                new MySqlParameter("@sys_id", MySqlDbType.VarChar, 20) };
            verParameters[0].Value = Utils.ToStringEx(scripts.Rows[scripts.Rows.Count - 1]["number"]);
            verParameters[1].Value = softid;
            verParameters[2].Value = VerSysId;
            DBHelperMySQL.ExecuteSql("update sys_system set sys_value=@sys_value where softid=@softid and sys_id=@sys_id", verParameters);
            return true;
        }

        /// <summary>
        /// 升级日志库
        /// </summary>
        public bool UpdateLog(bool rebuild)
        {
            if (!File.Exists(ScriptFile))
            {
                return true;
            }
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Log))
            {
                string number = Utils.ToStringEx(db.GetSingle("select sys_value from sys_system where softid=0 and sys_id=@sys_id", new SQLiteParameter[] { new SQLiteParameter("@sys_id", VerSysId) }));
                if (string.IsNullOrEmpty(number))
                {
                    Log.WriteDebug("日志库版本号获取失败，日志库升级失败");
                    return false;
                }
                DataTable scripts = GetScripts("configure_log", rebuild ? null : number);
                if (scripts.Rows.Count == 0)
                {
                    return true;
                }
                foreach (DataRow row in scripts.Rows)
                {
                    try
                    {
                        db.ExecuteNonQuery(Utils.ToStringEx(row["sql"]));
                    }
                    catch (Exception ex)
                    {
                        Log.WriteDebug("升级日志库报错：" + ex.Message + "，sql：" + Utils.ToStringEx(row["sql"]));
                    }
                }
                db.ExecuteNonQuery("update sys_system set sys_value=@sys_value where softid=0 and sys_id=@sys_id",
                    new SQLiteParameter("@sys_value", Utils.ToStringEx(scripts.Rows[scripts.Rows.Count - 1]["number"])),
                    new SQLiteParameter("@sys_id", VerSysId));
            }
            return true;
        }

        private static string ScriptFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updata.bin"); }
        }

        /// <summary>
        /// The scripts of one table numbered above number (all of them when number is null), in
        /// number order; none when the file has no such table.
        /// </summary>
        private static DataTable GetScripts(string table, string number)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + ScriptFile))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "select count(*) from sqlite_master where type='table' and name=@name";
                cmd.Parameters.AddWithValue("@name", table);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                {
                    return dt;
                }
                cmd.Parameters.Clear();
                if (number == null)
                {
                    cmd.CommandText = "select number, sql from " + table + " order by cast(number as decimal)";
                }
                else
                {
                    cmd.CommandText = "select number, sql from " + table + " where cast(number as decimal) > cast(@number as decimal) order by cast(number as decimal)";
                    cmd.Parameters.AddWithValue("@number", number);
                }
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }
    }
}
