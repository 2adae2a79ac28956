/*
 * Builds and caches database connection strings from the values returned by
 * SysLocalParam.GetDbParam. ConnectionString produces one shared string whose format depends on
 * whether the _DTGetSqlUrl delegate is set, while GetConStr keeps a per-softId cache filled
 * through that delegate and falls back to the shared string. ClearString empties both caches under
 * the same lock, so the next read rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using MILELOR.Utility;

namespace MILELOR.DBUtility
{
    public class PubConstant
    {
        public delegate string DTGetSqlUrl(string softid,string ALURL);

        /// <summary>
        /// When set, GetConStr resolves per-softId strings through it and ConnectionString switches
        /// to the "server=address,port" format with uid and pwd keywords.
        /// </summary>
        public static DTGetSqlUrl _DTGetSqlUrl;

        private static Dictionary<int, string> DicSQLUrl = new Dictionary<int, string>();

        private static string _connectionString = string.Empty;

        private static string _sqliteConStr = string.Empty;

        private static Object obj = new Object();

        public static string ConnectionString
        {
            get
            {
                // Rebuilt only while the cached value is null, empty or whitespace; GetDbParam
                // must return the keys ServerAddr, Port, DBName, DBUser and DBPwd, or the indexer
                // throws KeyNotFoundException.
                if(string.IsNullOrWhiteSpace( _connectionString ))
                {
                if (_DTGetSqlUrl != null)
                {
                    SysLocalParam sysParam = new SysLocalParam();
                    Dictionary<string, string> dic = sysParam.GetDbParam();
                    _connectionString = string.Format("server={0},{1};database={2};uid={3};pwd={4} ;Application Name=bwfood;Workstation ID=bwfood;Connection Timeout=360", dic["ServerAddr"], dic["Port"], dic["DBName"], dic["DBUser"], dic["DBPwd"]);
                    // A blank DBName leaves the cache empty, so the next read tries again instead
                    // of keeping an unusable string.
                    if (string.IsNullOrWhiteSpace(dic["DBName"])) _connectionString = string.Empty;
                }
                else
                {
                    SysLocalParam sysParam = new SysLocalParam();
                    Dictionary<string, string> dic = sysParam.GetDbParam();
                    _connectionString = string.Format("server={0};Port={1};database={2};User Id={3};Password={4};pooling=true;Min Pool Size=1; Max Pool Size=80; Connection Timeout=360;charset=utf8;Allow User Variables=True;",
                          dic["ServerAddr"], dic["Port"], dic["DBName"], dic["DBUser"], dic["DBPwd"]);
                    // If a local Windows service named "MySQL", compared case-insensitively, is
                    // running, the string is rebuilt with SslMode=None appended.
                    if (IsServiceExistedAndRunning("MySQL"))
                    {
                        _connectionString = string.Format("server={0};Port={1};database={2};User Id={3};Password={4};pooling=true;Min Pool Size=1; Max Pool Size=80; Connection Timeout=360;charset=utf8;Allow User Variables=True;SslMode=None;",
                            dic["ServerAddr"], dic["Port"], dic["DBName"], dic["DBUser"], dic["DBPwd"]);
                    }
                    if (string.IsNullOrWhiteSpace(dic["DBName"])) _connectionString = string.Empty;
                }
                }
                return _connectionString;
            }

        }

        public static String SqliteConStr
        {
            get
            {
                // Rebuilt on every read from the application base directory, pointing at the file
                // Updata.bin.
                _sqliteConStr = string.Format("Data Source={0}\\Updata.bin", AppDomain.CurrentDomain.BaseDirectory);
              
                return _sqliteConStr;
            }
        }

        internal static string GetConStr(int softId)
        {
            lock (obj)
            {
                // Without the delegate, this method returns ConnectionString for every softId.
                if (_DTGetSqlUrl != null)
                {
                    if (DicSQLUrl.ContainsKey(softId))
                    {
                        foreach (var item in DicSQLUrl)
                        {
                            if (item.Key == softId)
                            {
                                return item.Value;
                            }
                        }
                    }
                    else
                    {
                        SysLocalParam sysParam = new SysLocalParam();
                        Dictionary<string, string> dic = sysParam.GetDbParam();
                       
                        // A null or empty result is not cached, so the delegate is asked again on
                        // the next call for this softId, and the shared ConnectionString is
                        // returned meanwhile.
                        string conn = _DTGetSqlUrl(Utils.ToStringEx(softId), dic["ALURL"]);
                        if (!string.IsNullOrEmpty(conn))
                        {
                            Log.WriteDebug(string.Format("企业ID：{0},已获取连接", softId));
                            DicSQLUrl.Add(softId, conn);
                            return conn;
                        }
                       
                    }   
                }
            }
            return ConnectionString;
        }

        internal static string GetConStr()
        {
            return ConnectionString;
        }

        /// <summary>
        /// 清理已缓存的连接串
        /// </summary>
        public static string ClearString()
        {
            lock (obj)
            {
                _connectionString = string.Empty;
                // Both caches are reset together under the lock that GetConStr holds; the return
                // value is always an empty string.
                DicSQLUrl.Clear();
            }
            return string.Empty;
        }

        public static int GetCommandTimeout()
        {
            return 172800;
        }

        private static bool IsServiceExistedAndRunning(string serviceName)
        {
            bool bl = false;
            try
            {
                // Any exception while listing services is logged and the method returns false; a
                // matching service that is not running does not end the search.
                ServiceController[] services = ServiceController.GetServices();
                foreach (ServiceController sc in services)
                {
                    if (sc.ServiceName.ToLower() == serviceName.ToLower())
                    {
                        if (sc.Status == ServiceControllerStatus.Running)
                        {
                            bl = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PubConstant), ex);
            }
            return bl;
        }

    }
}
