/*
 * Writes application error records into the log_bug table. Writing is switched on or off by a
 * writeType value read from an XML file and cached under a fixed key. BugWrite first asks
 * IsBugWrite. IsBugWrite reads the cache and loads the XML only when the cached value is empty.
 * BugWrite then gathers context from DBCommonBLL: store id, version, login platform, client IP,
 * operator and branch. Most values are read in their own try block, so a failure blanks just that
 * field. It builds one INSERT statement and runs it through a DbHelper created for the store id.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace MILELOR.Food.BLL.Command
{
    /// <summary>
    /// 日志信息业务逻辑
    /// </summary>
    public class LogBLL
    {
        /// <summary>
        /// 系统异常日志写入
        /// </summary>
        /// <param name="msgobj">错误信息</param>
        public static void BugWrite(object msgobj)
        {
            // The empty outer catch means a failed log write, including an exception from
            // IsBugWrite or GetLoginGuid, never reaches the caller.
            try
            {
                //判断日志记录是开/关
                if (!LogBLL.IsBugWrite())
                {
                    return;
                }

                //定义 系统异常记录参数
                log_bugParam logbug = new log_bugParam();

                //异常记录类型 ( 0 = 程序异常/提示 ; 1 = 数据库报错信息 )
                logbug.bug_type = "0";
                //错误信息主体
                logbug.bug_msg = Utils.GetEmpty(msgobj, "").Trim().Replace("\\", "\\\\").Replace("'", "''"); 

                //错误信息 ( 扩展 )
                logbug.bug_memo = "";
                try   //bug_memo
                {
                    // The cast throws when msgobj is not an Exception, for example a plain string.
                    // The catch then leaves bug_memo empty.
                    logbug.bug_memo = Utils.GetEmpty(((Exception)msgobj).Message, "").Trim().Replace("\\", "\\\\").Replace("'", "''");
                }
                catch { logbug.bug_memo = ""; }

                logbug.login_pt = "";
                logbug.login_ip = "";
                logbug.Oper_id = "";
                logbug.branch_no = "";

                //程序功能标识码
                logbug.guid = "";
                //服务器门店 ( 注意 : 检查赋值 )
                logbug.softid = 0;
                try   //softid
                {
                    logbug.softid = DBCommonBLL.GetSoftID();
                }
                catch { logbug.softid = 0; }

                //原始项目版本号 ( 总控版本 ) 
                logbug.item_ver = "";
                try   //item_ver
                {
                    logbug.item_ver = DBCommonBLL.GetLoginItemVer().Trim().Replace("'", "''");
                }
                catch { logbug.item_ver = ""; }

                //登录来源平台  ( 01:前台   02:APP平台   03:后台 )
                try  //login_pt
                {
                    logbug.login_pt = DBCommonBLL.GetLoginPT();
                }
                catch { logbug.login_pt = ""; }
                
                //客户端IP地址
                try  //login_ip
                {
                    string clientIp = Utils.getClientIP();
                    logbug.login_ip = clientIp == null ? null : clientIp.Replace("\\", "\\\\").Replace("'", "''");
                }
                catch { logbug.login_ip = ""; }

                //根据所属平台来赋值
                switch (logbug.login_pt)
                {
                    case "01":
                        //收银员工号
                        try  //Oper_id
                        {
                            logbug.Oper_id = DBCommonBLL.GetOperID();
                        }
                        catch { logbug.Oper_id = ""; }

                        //营业点
                        try  //branch_no
                        {
                            logbug.branch_no = DBCommonBLL.GetBranchNO();
                        }
                        catch { logbug.branch_no = ""; }
                        break;

                    case "02":
                        //顾客账号
                        try  //Oper_id
                        {
                            logbug.Oper_id = DBCommonBLL.GetCustNo();
                        }
                        catch { logbug.Oper_id = ""; }
                        break;

                    case "03":
                        //管理员工号
                        try  //Oper_id
                        {
                            logbug.Oper_id = DBCommonBLL.GetOperID();
                        }
                        catch { logbug.Oper_id = ""; }
                        break;
                }


                //登录唯一批次号
                logbug.guid = DBCommonBLL.GetLoginGuid();

                //上传状态
                logbug.status = "0";

                //动态SQL
                List<string> listSql = new List<string>();
                // The timestamp comes from the database's now(), not the application clock. Every
                // value passes through GetSQLValue before it is placed into the statement.
                listSql.Add(string.Format(@"insert into log_bug(update_time,bug_msg,bug_memo,softid,guid,bug_type,item_ver,status,login_pt,login_ip,Oper_id,branch_no) " +
                                          @"values(now(),{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10})",
                                                  Utils.GetSQLValue(logbug.bug_msg), Utils.GetSQLValue(logbug.bug_memo), Utils.GetSQLValue(logbug.softid),
                                                  Utils.GetSQLValue(logbug.guid), Utils.GetSQLValue(logbug.bug_type), Utils.GetSQLValue(logbug.item_ver), 
                                                  Utils.GetSQLValue(logbug.status), Utils.GetSQLValue(logbug.login_pt), Utils.GetSQLValue(logbug.login_ip),
                                                  Utils.GetSQLValue(logbug.Oper_id), Utils.GetSQLValue(logbug.branch_no)));

                //此处必须实例化DbHelper
                DbHelper dbHelper = new DbHelper(Utils.ToIntEx(DBCommonBLL.GetSoftID()));
                dbHelper.ExecuteSqlTran(listSql);
            }
            catch { }
        }


        /// <summary>
        /// 判断日志记录是否开启
        /// </summary>
        public static bool IsBugWrite()
        {
            // The default is off, which is returned when the configuration file is absent.
            bool isbol = false;

            try
            {
                //从令牌缓存中取值
                string strFileValue = GetBugWriteFromCache();

                // A cached "1" means on and a cached "0" means off. Any other non-empty value is
                // also treated as off. Only an empty value counts as a cache miss and goes on to
                // read the file.
                if (strFileValue == "1")
                {
                    return true;
                }

                else if (strFileValue == "0")
                {
                    return false;
                }

                //(异常检查)如日志关闭并存在值,则记录日志也不能写入 ( 谨慎 )
                else if (strFileValue.Length > 0)
                {
                    return false;
                }

                //获取日志配置文件, XML模式
                string file = string.Format("{0}", global::System.Web.HttpContext.Current.Request.MapPath("~/file/xml/LogFile/LogFile.xml"));

                // A missing file returns false without caching anything, so the file is checked
                // again on every call.
                if (!File.Exists(file))
                {
                    return isbol;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(file);

                // The XML is expected to have an ArrayOfLogFile root with a File child whose name
                // attribute is 'LogFile'.
                XmlNode xnfile = doc.SelectSingleNode("//ArrayOfLogFile/File[@name = 'LogFile']");

                if (xnfile == null)
                {
                    // This exception is wrapped by the catch below. When reached from BugWrite it
                    // is swallowed, so logging stays off and nothing is cached.
                    throw (new Exception("LogFile 配置文件 尚未配置节点[File]"));
                }

                // If the writeType attribute is absent, Attributes["writeType"] is null and .Value
                // throws. An empty value is stored as "0" (off).
                string strReturn = Utils.GetEmpty(xnfile.Attributes["writeType"].Value, "").Trim();
                strReturn = (strReturn.Length <= 0) ? "0" : strReturn;


                //写入令牌缓存
                Cache.SetCacheDependency(GetBWCacheLogFileName(), strReturn, "~/file/xml/LogFile/LogFile.xml");


                if (strReturn == "1")
                {
                    isbol = true;
                }
            }
            catch (Exception ex)
            {
                // Callers receive only this wrapped message. The original exception is not
                // attached as the inner exception.
                throw (new Exception("读取 LogFile 配置文件(XML模式) 时发生异常：" + ex.Message));
            }

            return isbol;
        }


        /// <summary>
        /// 【日志记录设置】 配置文件缓存模式
        /// </summary>
        public static string GetBugWriteFromCache()
        {
            string strReturn = string.Empty;

            try
            {
                // The cached value is trimmed. IsBugWrite treats an empty result as a miss.
                strReturn = Utils.GetEmpty(Cache.GetCache(GetBWCacheLogFileName()), "").Trim();
            }
            catch (Exception ex)
            {
                throw (new Exception("读取 LogFile 配置文件(缓存+XML模式) 时发生异常：" + ex.Message));
            }

            return strReturn;
        }


        /// <summary>
        /// LogFile缓存名
        /// </summary>
        public static string GetBWCacheLogFileName()
        {
            // The same fixed key is used both when reading and when writing the cached switch
            // value.
            return "BWCache_LogFile";
        }
    }
}
