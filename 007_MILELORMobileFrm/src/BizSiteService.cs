using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 本地站点配置库 mbservice.db（SQLite）中 bi_t_site_service 表的读写
    /// </summary>
    public class BizSiteService
    {
        private static readonly string[] Fileds = new string[] { "db_server", "db_name", "db_user", "db_pwd", "soft_id", "soft_pwd",
            "service_port", "service_ip", "service_name", "service_addr", "service_type", "service_save", "service_ad_url",
            "service_wx_ip", "service_wx_port", "var_type" };

        private SQLiteConnection GetConnection()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(Tl.GetBaseDirectory, "mbservice.db"));
            conn.Open();
            return conn;
        }

        private int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = GetConnection())
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 检查数据库字段是否存在，不存在则添加
        /// </summary>
        public void AddFiled()
        {
            try
            {
                ExecuteNonQuery("create table if not exists bi_t_site_service (db_server varchar(100), db_name varchar(100))");
                List<string> columns = new List<string>();
                using (SQLiteConnection conn = GetConnection())
                using (SQLiteCommand cmd = new SQLiteCommand("pragma table_info(bi_t_site_service)", conn))
                using (SQLiteDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                        columns.Add(dr["name"].ToString().ToLower());
                }
                foreach (string filed in Fileds)
                {
                    if (!columns.Contains(filed))
                        ExecuteNonQuery("alter table bi_t_site_service add column " + filed + " varchar(500)");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSiteService), ex);
            }
        }

        /// <summary>
        /// 查询站点配置；dbName 为空时返回全部
        /// </summary>
        public DataTable GetSiteService(string dbName)
        {
            try
            {
                string sql = "select * from bi_t_site_service";
                List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                if (!string.IsNullOrWhiteSpace(dbName))
                {
                    sql += " where db_name=@db_name";
                    parameters.Add(new SQLiteParameter("@db_name", dbName));
                }
                using (SQLiteConnection conn = GetConnection())
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                {
                    cmd.Parameters.AddRange(parameters.ToArray());
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSiteService), ex);
                return null;
            }
        }

        public List<bi_t_site_service> GetSiteList(DataTable dt)
        {
            List<bi_t_site_service> list = new List<bi_t_site_service>();
            if (dt == null)
                return list;
            foreach (DataRow dr in dt.Rows)
            {
                bi_t_site_service item = new bi_t_site_service();
                foreach (string filed in Fileds)
                {
                    if (dt.Columns.Contains(filed))
                        typeof(bi_t_site_service).GetProperty(filed).SetValue(item, dr[filed].ToStringEx(), null);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 按数据库服务器与数据库名取一条站点配置，没有时返回 null
        /// </summary>
        public bi_t_site_service ExecSiteService(string dbServer, string dbName)
        {
            DataTable dt = GetSiteService(dbName);
            if (dt == null)
                return null;
            foreach (bi_t_site_service item in GetSiteList(dt))
            {
                if (item.db_server == dbServer)
                    return item;
            }
            return null;
        }

        public bool AddSiteService(bi_t_site_service site)
        {
            string sql = "insert into bi_t_site_service (" + string.Join(",", Fileds) + ") values (@" + string.Join(",@", Fileds) + ")";
            return ExecuteNonQuery(sql, GetParameters(site)) > 0;
        }

        public bool UpdateSiteService(bi_t_site_service site)
        {
            List<string> sets = new List<string>();
            foreach (string filed in Fileds)
                sets.Add(filed + "=@" + filed);
            string sql = "update bi_t_site_service set " + string.Join(",", sets) + " where db_server=@db_server and db_name=@db_name";
            return ExecuteNonQuery(sql, GetParameters(site)) > 0;
        }

        public bool DeleteSiteService(string dbServer, string dbName)
        {
            return ExecuteNonQuery("delete from bi_t_site_service where db_server=@db_server and db_name=@db_name",
                new SQLiteParameter("@db_server", dbServer), new SQLiteParameter("@db_name", dbName)) > 0;
        }

        private SQLiteParameter[] GetParameters(bi_t_site_service site)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            foreach (string filed in Fileds)
                parameters.Add(new SQLiteParameter("@" + filed, typeof(bi_t_site_service).GetProperty(filed).GetValue(site, null) ?? string.Empty));
            return parameters.ToArray();
        }
    }
}
