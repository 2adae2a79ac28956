/*
 * Records executed SQL text in a MySQL log table, filtered by a monitoring configuration that is
 * read from an XML file under the web application and kept in a cache. SqlLogWrite accepts only a
 * string, a List<string> or a List<CommandInfo>. Unless sql_type is "99" it first consults
 * GetMonitoringResult, which reads the cache and otherwise GetMonitoringResultFromXML; that method
 * stores whatever it reads through SetCacheByMonitoringResult. SqlLogWrite then joins the
 * statements and inserts one row with session, client IP and timing details. GetLogDBID links the
 * log connection to the XML file name, GetBWCacheMySqlLogDBName links the cache read to the cache
 * write, and every failure inside SqlLogWrite is swallowed and shows only as a return value of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MILELOR.Utility;
using System.Web;

using MySql.Data;
using MySql.Data.Common;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using System.Xml;

namespace MILELOR.DBUtility
{ 
    /// <summary>
    /// 框架SQL日志输出类
    /// </summary>
    public class SqlLog
    {

        /// <summary>
        /// 输出SQL日志
        /// </summary>
        /// <param name="sqlObject">sql语句或者列表List;
        /// (下列参数带?的为可选参数)?所有参数可以不需要考虑类型。均非空，但也须考虑可能为空，为空不输出日志、
        /// (SqlLogWrite内部判断是否输出日志，并屏蔽一切异常，所以调用该方法无需外部添加输出日志判断)
        /// 
        ///  情况一：如果类型为string，则本身数据作为结果输出；
        ///  情况二：如果类型为List<![CDATA[<string>]]>，不为空，则先拼接字符串再作为结果输出
        ///  情况三：如果类型为List<![CDATA[<CommandInfo>]]>，不为空，则先拼接length(=CommandInfo.strSql)再作为结果输出，
        ///  其中，如果CommandInfo为空，跳过，如果strSql为空，跳过，不拼接
        ///  仅情况一，二，三可以输出日志；
        ///  其他情况无需判断，如果不能识别，均不输出日志</param>
        /// 
        /// <param name="tot_times">执行耗时</param>
        /// <param name="sql_type">sql语句类型，可以传参如下，其余的不处理
        ///  ?'00':select(不包括批量存储过程操作)
        ///  ?'01':insert
        ///  ?'02':update
        ///  ?'03':delete
        ///  ?'99':java方式相加；--该方式不用考虑configManagerMonitoring配置
        /// </param>
        /// <returns>>0:成功
        ///          其他:失败</returns>
        public static int SqlLogWrite(object sqlObject, 
            double tot_times, string sql_type = null)
        {
            // Stays 0 on every early exit and on failure; only a successful insert sets it to the
            // affected row count, normally 1.
            int numret = 0;

            try
            {
                //判断是否输出日志
                if (sqlObject == null)
                    return numret;

                // The comparison is by exact type, so subclasses of List<string> and any other
                // collections are not logged.
                if (sqlObject.GetType() != typeof(System.String)
                    && sqlObject.GetType() != typeof(System.Collections.Generic.List<string>)
                    && sqlObject.GetType() != typeof(System.Collections.Generic.List<CommandInfo>))
                {
                    return numret;
                }

                // A missing sql_type becomes "0"; only the exact value "99" skips the monitoring
                // checks below.
                sql_type = string.IsNullOrEmpty(sql_type) ? "0" : sql_type;

                if (sql_type != "99")//不是java方式相加
                {
                    MonitoringResult m = GetMonitoringResult();

                    if (m == null)
                        return numret;

                    // Logging is off unless the configuration sets isStart to 1; the defaults
                    // built in GetMonitoringResultFromXML use 0.
                    if (m.isStart != 1)
                        return numret;

                    DateTime t = DateTime.Now;
                    if (m.minExecuteTime.HasValue)//大小控制
                    {
                        // Faster statements are dropped. Example: with minExecuteTime 500, a call
                        // with tot_times 120 returns 0 and one with 800 is logged; the default of
                        // 0 passes any non-negative time.
                        if (tot_times < m.minExecuteTime.GetValueOrDefault())
                        {
                            return numret;
                        }
                    }
                    if (m.DicExecuteHours != null && m.DicExecuteHours.Count > 0)//小时控制
                    {
                        // The hour filter uses the local clock, and a null or empty hour set means
                        // no filter. Example: the set {8, 9} keeps only calls made during 08:xx
                        // and 09:xx.
                        if (!m.DicExecuteHours.ContainsKey(t.Hour))
                        {
                            return numret;
                        }
                    }
                }

                string sql = string.Empty;

                if (sqlObject.GetType() == typeof(System.String))
                {
                    sql = sqlObject.ToString();
                }
                else if (sqlObject.GetType() == typeof(System.Collections.Generic.List<string>))
                {
                    System.Collections.Generic.List<string> Liststr = (System.Collections.Generic.List<string>)sqlObject;
                    // Each entry is followed by a semicolon, so ["a", "b"] becomes "a;b;".
                    foreach (string st in Liststr)
                    {
                        sql = sql + st + ";";
                    }
                }
                else if (sqlObject.GetType() == typeof(System.Collections.Generic.List<CommandInfo>))
                {
                    System.Collections.Generic.List<CommandInfo> Liststr = (System.Collections.Generic.List<CommandInfo>)sqlObject;
                    foreach (CommandInfo st in Liststr)
                    {
                        // Null commands and commands with an empty strSql are skipped, so a list
                        // of only such items yields an empty string and no row.
                        if (st == null)
                            continue;

                        if (string.IsNullOrEmpty(st.strSql))
                            continue;

                        sql = sql + st.strSql + ";";
                    }
                }
                else
                {
                    return numret;
                }

                if (string.IsNullOrEmpty(sql)) 
                    return numret;

                // The log database is looked up by GetLogDBID, the same id that names the
                // monitoring XML file.
                string conStr = MySqlDBConfig.GetConnectionString
                    (GetLogDBID());

                if (string.IsNullOrEmpty(conStr))
                    return numret;

                using (MySqlConnection con = new MySqlConnection(conStr))
                {
                    con.Open();//连接数据库

                    MySqlCommand cmd = new MySqlCommand();
                    cmd.Connection = con;
                    // The single insert runs inside a transaction that is committed on success and
                    // rolled back on any exception.
                    MySqlTransaction tran = con.BeginTransaction();
                    cmd.Transaction = tran;

                    try
                    {
                        //提取登录信息
                        string softid = string.Empty;
                        string login_guid = string.Empty;
                        string item_ver = string.Empty;
                        string login_pt = string.Empty;
                        string branch_no = string.Empty;
                        string oper_id = string.Empty;
                        string c_ip = string.Empty;

                        try
                        {
                            // Each session value is read separately, so one failing lookup leaves
                            // only that field empty.
                            softid = GetSession("SoftID");
                        }
                        catch
                        {
                            softid = string.Empty;
                        }
                        try
                        {
                            login_guid = GetSession("Login_guid");
                        }
                        catch
                        {
                            login_guid = string.Empty;
                        }
                        try
                        {
                            item_ver = GetSession("Login_Item_ver");
                        }
                        catch
                        {
                            item_ver = string.Empty;
                        }
                        try
                        {
                            login_pt = GetSession("Login_pt");
                        }
                        catch
                        {
                            login_pt = string.Empty;
                        }
                        // The login type decides which session keys fill oper_id and branch_no:
                        // "01" reads Oper_id and Branch_no, "02" stores Cust_no in oper_id, "03"
                        // reads Oper_id only, and any other value leaves both empty.
                        switch (login_pt)
                        {
                            case "01":
                                {
                                    try
                                    {
                                        oper_id = GetSession("Oper_id");
                                    }
                                    catch
                                    {
                                        oper_id = string.Empty;
                                    }
                                    try
                                    {
                                        branch_no = GetSession("Branch_no");
                                    }
                                    catch
                                    {
                                        branch_no = string.Empty;
                                    }
                                    break;
                                }
                            case "02":
                                {
                                    try
                                    {
                                        oper_id = GetSession("Cust_no");
                                    }
                                    catch
                                    {
                                        oper_id = string.Empty;
                                    }
                                    break;
                                }
                            case "03":
                                {
                                    try
                                    {
                                        oper_id = GetSession("Oper_id");
                                    }
                                    catch
                                    {
                                        oper_id = string.Empty;
                                    }
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                        try
                        {
                            c_ip = UtilityHandler.getClientIP();
                        }
                        catch
                        {
                            c_ip = string.Empty;
                        }

                        StringBuilder strSql = new StringBuilder();
                        // update_time takes the MySQL server's now() and status is written as the
                        // literal '0'; every other column is bound as a parameter.
                        strSql.Append("insert into log_sql(update_time,tot_times,sql_msg,softid,guid,sql_type,item_ver,status,login_pt,branch_no,Oper_id,login_ip) values(");
                        strSql.Append("now(),");
                        strSql.Append("@tot_times,");
                        strSql.Append("@sql_msg,");
                        strSql.Append("@softid,");
                        strSql.Append("@guid,");
                        strSql.Append("@sql_type,");
                        strSql.Append("@item_ver,");
                        strSql.AppendFormat("'0',");
                        strSql.Append("@login_pt,");
                        strSql.Append("@branch_no,");
                        strSql.Append("@oper_id,");
                        strSql.Append("@login_ip");
                        strSql.Append(")");

                        cmd.CommandText = strSql.ToString();
                        cmd.Parameters.AddWithValue("@tot_times", tot_times);
                        cmd.Parameters.AddWithValue("@sql_msg", sql);
                        cmd.Parameters.AddWithValue("@softid", softid);
                        cmd.Parameters.AddWithValue("@guid", login_guid);
                        cmd.Parameters.AddWithValue("@sql_type", sql_type);
                        cmd.Parameters.AddWithValue("@item_ver", item_ver);
                        cmd.Parameters.AddWithValue("@login_pt", login_pt);
                        cmd.Parameters.AddWithValue("@branch_no", branch_no);
                        cmd.Parameters.AddWithValue("@oper_id", oper_id);
                        cmd.Parameters.AddWithValue("@login_ip", c_ip);

                        // numret takes the affected row count before Commit, so a failing commit
                        // still leads to rollback, numret is reset to 0 and 0 is returned.
                        numret = numret + cmd.ExecuteNonQuery();
                        tran.Commit();//事务提交
                    }
                    catch (MySql.Data.MySqlClient.MySqlException addException)
                    {
                        tran.Rollback();//事务回滚
                        numret = 0;
                        // Rethrown only to reach the outer catch, which swallows it, so the caller
                        // sees 0.
                        throw addException;
                    }
                    catch (Exception e)
                    {
                        tran.Rollback();//事务回滚
                        numret = 0;
                        throw e;
                    }
                    finally
                    {
                        cmd.Dispose();
                        tran.Dispose();
                        con.Close();
                    }
                }

            }
            catch {//吞掉所有异常，对调用方不影响
                
            }

            return numret;
            
        }

        /// <summary>
        /// 获取数据库执行异常日志数据
        /// </summary>
        /// <param name="sqlObject"></param>
        /// <param name="exp"></param>
        /// <param name="exp_Message"></param>
        /// <returns></returns>
        public static string GetSqlLogWriteSqlException(object sqlObject,
            object exp,object exp_Message)
        {
            string sql = string.Empty;

            // Null is treated as an empty statement, and types not handled below also leave the
            // statement part empty.
            if (sqlObject == null || sqlObject.GetType() == typeof(System.String))
            {
                sql = sqlObject == null ? "" : sqlObject.ToString();
            }
            else if (sqlObject.GetType() == typeof(System.Collections.Generic.List<string>))
            {
                System.Collections.Generic.List<string> Liststr = (System.Collections.Generic.List<string>)sqlObject;
                foreach (string st in Liststr)
                {
                    sql = sql + st + ";";
                }
            }
            else if (sqlObject.GetType() == typeof(System.Collections.Generic.List<CommandInfo>))
            {
                System.Collections.Generic.List<CommandInfo> Liststr = (System.Collections.Generic.List<CommandInfo>)sqlObject;
                foreach (CommandInfo st in Liststr)
                {
                    if (st == null)
                        continue;

                    if (string.IsNullOrEmpty(st.strSql))
                        continue;

                    sql = sql + st.strSql + ";";
                }
            }

            string E = exp == null ? "" : exp.ToString();
            string E_M = exp_Message == null ? "" : exp_Message.ToString();

            // Example: sql "select 1;" with message "timeout" gives three lines: the SQL, then
            // 异常概述 timeout, then 异常详细 followed by exp.ToString().
            string retstr = sql + "\r\n" + "异常概述 " + E_M 
                + "\r\n" + "异常详细 " + E;

            return retstr;

        }

        /// <summary>
        /// 获取Sql数据日志的相关判断配置，參照log_sql_监控管理表
        /// </summary>
        /// <returns></returns>
        public static MonitoringResult GetMonitoringResult()
        {
            MonitoringResult m = new MonitoringResult();

            try
            {
                string cacheKey = GetBWCacheMySqlLogDBName();

                // A cached entry is returned as it is; on a miss the call falls through to the XML
                // reader, which fills the cache itself.
                object objModel = Cache.GetCache(cacheKey);

                if (objModel != null)
                {
                    m = (MonitoringResult)objModel;
                    return m;
                }

                m = GetMonitoringResultFromXML();

            }
            catch
            {
                // Any error, such as a cached object of another type failing the cast, returns the
                // instance built at the top instead of cached or file values.
                return m;
            }
            return m;

        }
        
        /// <summary>
        /// 获取Sql数据日志的相关判断配置，參照log_sql_监控管理表，并打开缓存，
        ///  在此之前，应保证缓存未打开，或者相关数据未保存入缓存
        /// </summary>
        /// <returns></returns>
        public static MonitoringResult GetMonitoringResultFromXML()
        {
            MonitoringResult m = new MonitoringResult();
            // These defaults are used whenever the file cannot be read: logging off, no minimum
            // time and no hour filter. They are cached as well, so the file is not probed again on
            // each call while that cache entry remains.
            m.isStart = 0;
            m.minExecuteTime = 0;
            m.DicExecuteHours = null;

            string dicPath = string.Empty;
            try
            {
                string filePath ="";
                try
                {
                    // Mapping the virtual path needs a current HTTP request; outside one, the
                    // exception leads to cached defaults.
                    System.Web.HttpRequest req = System.Web.HttpContext.Current.Request;
                    filePath = req.MapPath("~/file/DBConfig/" + GetLogDBID().ToString() + ".xml");

                    dicPath = System.IO.Path.GetDirectoryName(filePath);

                    if (!System.IO.File.Exists(filePath))
                    {
                        SetCacheByMonitoringResult(m);
                        return m;
                    }
                }
                catch
                {
                    SetCacheByMonitoringResult(m);
                    return m;
                }

                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    xmlDoc.Load(filePath);
                }
                catch
                {
                    SetCacheByMonitoringResult(m);
                    return m;
                }

                // Only the db element named DefaultDB under ArrayOfDBConfiguration/DBConfiguration
                // supplies settings; without it the defaults are cached.
                XmlNode dbConfigXNode = xmlDoc.SelectSingleNode("//ArrayOfDBConfiguration/DBConfiguration/db[@name = 'DefaultDB']");

                if (dbConfigXNode == null)
                {
                    SetCacheByMonitoringResult(m);
                    return m;
                }

                m.isStart = 0;
                try
                {
                    // A missing attribute makes Attributes[...] return null and the .Value access
                    // throw, which is caught, so the value stays 0.
                    m.isStart = UtilityHandler.ToInt(dbConfigXNode.Attributes["isStart"].Value);
                }
                catch
                {
                }

                m.minExecuteTime = 0;
                try
                {
                    m.minExecuteTime = UtilityHandler.ToInt(dbConfigXNode.Attributes["minExecuteTime"].Value);
                }
                catch
                {
                }

                string strExecuteHours = "";
                try
                {
                    strExecuteHours = UtilityHandler.GetEmpty(
                        dbConfigXNode.Attributes["ExecuteHours"].Value, "").Trim();
                }
                catch
                {
                }

                Dictionary<int, int> dic = new Dictionary<int, int>();

                // An empty dictionary is assigned before the early return, so a blank ExecuteHours
                // means every hour is allowed.
                m.DicExecuteHours = dic;

                if (string.IsNullOrEmpty(strExecuteHours))
                {
                    SetCacheByMonitoringResult(m);
                    return m;
                }

                string[] strExecuteHoursArray = strExecuteHours.Split(new char[] { ',' });
                if (strExecuteHoursArray == null)
                {
                    SetCacheByMonitoringResult(m);
                    return m;
                }
                if (strExecuteHoursArray.Length == 0)
                {
                    SetCacheByMonitoringResult(m);
                    return m;
                }
                int? i = null;
                // Hours are comma separated. Entries that ToInt returns null for, values outside
                // 0..23 and repeats are skipped. Example: "8,9,25,9" gives {8, 9}.
                for (int j = 0; j < strExecuteHoursArray.Length; j++)
                {
                    string eHour = strExecuteHoursArray[j];
                    i = UtilityHandler.ToInt(eHour);
                    if (i == null)
                        continue;
                    if (i < 0 || i > 23)
                        continue;

                    if (dic.ContainsKey((int)i))
                    {
                        continue;
                    }

                    dic.Add((int)i, (int)i);
                }

                m.DicExecuteHours = dic;

                // The parsed result is cached for later GetMonitoringResult calls.
                SetCacheByMonitoringResult(m);

            }
            catch
            {
                SetCacheByMonitoringResult(m);
                return m;
            }

            return m;
        }

        /// <summary>
        /// 设置相关缓存
        /// </summary>
        /// <param name="m"></param>
        public static void SetCacheByMonitoringResult(MonitoringResult m)
        {
            try
            {
                // Stores m under the shared cache key and passes the XML virtual path along; any
                // failure is ignored, so a caching problem never stops logging.
                Cache.SetCacheDependency(GetBWCacheMySqlLogDBName(), m, "~/file/DBConfig/" + GetLogDBID().ToString() + ".xml");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取一个Session参数，如果异常返回空
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        public static string GetSession(string KeyName)
        {
            string ret= string.Empty;
            try
            {
                // A missing key gives "", and a missing HttpContext or session throws, is caught
                // and also gives "".
                ret = HttpContext.Current.Session[KeyName] == null ? "" : HttpContext.Current.Session[KeyName].ToString();
                return ret;
            }
            catch 
            {
                ret = string.Empty;
            }
            return ret;
        }

        public static int? GetLogDBID()
        {
            // A fixed id, used both to look up the log connection string and to name the
            // monitoring XML file, so the two always refer to the same configuration.
            int? logDBID = new int?(9999996);
            return logDBID;
        }

        /// <summary>
        /// 日志数据缓存名称
        /// </summary>
        /// <returns></returns>
        public static string GetBWCacheMySqlLogDBName()
        {
            // This key is shared by GetMonitoringResult's cache read and
            // SetCacheByMonitoringResult's write.
            return "BWCache_MySqlLogDB";
        }
    }

}
