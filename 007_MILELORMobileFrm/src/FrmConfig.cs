using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MILELOR.IISMgr;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 配置文件读写、数据库版本与升级脚本、站点环境检查
    /// </summary>
    public class FrmConfig
    {
        #region 配置文件

        /// <summary>
        /// 保存界面配置到程序目录 config.xml；数据库密码、软件编号、登录密码加密保存
        /// </summary>
        public static void GetFrmConfig(string ser, string ipAddr, string dbName, string dbPwd, string ip, string port, string lgPwd, string softId,
            string serviceName, string serviceAddr, string serviceType, string serviceSave, string serviceUp, string serviceAdURL, string pubWXIp, string wxPort, string varType)
        {
            Server server = new Server();
            server.server = ser;
            server.ipAddr = ipAddr;
            server.dbName = dbName;
            server.dbPwd = EncryptUtil.Encrypt(dbPwd);
            server.ip = ip;
            server.port = port;
            server.lgPwd = EncryptUtil.Encrypt(lgPwd);
            server.softId = EncryptUtil.Encrypt(softId);
            server.serviceName = serviceName;
            server.serviceAddr = serviceAddr;
            server.serviceType = serviceType;
            server.serviceSave = serviceSave;
            server.serviceUp = serviceUp;
            server.serviceAdURL = serviceAdURL;
            server.pubWXIp = pubWXIp;
            server.WXPort = wxPort;
            server.varType = varType;
            Xml.Save(server, Path.Combine(Tl.GetBaseDirectory, "config.xml"));
        }

        /// <summary>
        /// 保存备份上传配置到 ConfigEx.xml；数据库用户与密码加密保存
        /// </summary>
        public static void GetFrmConfigEx(List<string> dbList, string dbUser, string dbPwd, string dbIP, string softId, List<string> tableList, string bakTime, string saveInfo, string bakDate)
        {
            PosWebApiSrvConfig cfg = new PosWebApiSrvConfig();
            cfg.DBList = JsonHelp.ToString(dbList);
            cfg.DBUser = dbUser;
            cfg.DBPwd = dbPwd;
            cfg.DBIP = dbIP;
            cfg.softId = softId;
            cfg.tableName = JsonHelp.ToString(tableList);
            cfg.bakTime = bakTime;
            cfg.saveInfo = saveInfo;
            cfg.bakDate = bakDate;
            GetFrmConfigEx(cfg);
        }

        public static void GetFrmConfigEx(PosWebApiSrvConfig cfg)
        {
            PosWebApiSrvConfig save = JsonHelp.ToObject<PosWebApiSrvConfig>(JsonHelp.ToString(cfg));
            if (!string.IsNullOrWhiteSpace(save.DBUser))
                save.DBUser = EncryptUtil.Encrypt(save.DBUser);
            if (!string.IsNullOrWhiteSpace(save.DBPwd))
                save.DBPwd = EncryptUtil.Encrypt(save.DBPwd);
            Xml.Save(save, Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml"));
        }

        /// <summary>
        /// 保存是否检测全部站点、是否跳过SQL检测到 checkAllConfig.xml
        /// </summary>
        public static void GetCheckAllConfig(string checkAllType, string checkSql)
        {
            CheckAllInfo info = new CheckAllInfo();
            info.check_all_type = checkAllType;
            info.check_sql = checkSql;
            Xml.Save(info, Path.Combine(Tl.GetBaseDirectory, "checkAllConfig.xml"));
        }

        /// <summary>
        /// 写站点 config.xml 的全部服务参数
        /// </summary>
        public Result SetAllConfigNew(string websiteName, string iisAddrName, string configNameType, string ser, string ipAddr, string dbName, string dbPwd,
            string softId, string lgPwd, string adUrl, string wxIp, string wxPort, string varType)
        {
            Result result = new Result();
            try
            {
                string path = Path.Combine(Tl.GetBaseDirectory, iisAddrName);
                if (!Directory.Exists(path))
                {
                    result.bResult = true;
                    return result;
                }
                Server server = new Server();
                server.server = ser;
                server.ipAddr = ipAddr;
                server.dbName = dbName;
                server.dbPwd = dbPwd;
                server.softId = EncryptUtil.Encrypt(softId);
                server.lgPwd = EncryptUtil.Encrypt(lgPwd);
                server.serviceName = websiteName;
                server.serviceAddr = path;
                server.serviceType = configNameType;
                server.serviceAdURL = adUrl;
                server.pubWXIp = wxIp;
                server.WXPort = wxPort;
                server.varType = varType;
                result.bResult = Xml.SaveConfig(server, path, "config.xml");
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 按服务类型写站点 config.xml 的数据库连接，其余参数保留
        /// </summary>
        public Result SetAllConfig(string websiteName, string iisAddrName, string configNameType, string ser, string ipAddr, string dbName, string dbPwd, string softId, string lgPwd)
        {
            Result result = new Result();
            try
            {
                string path = Path.Combine(Tl.GetBaseDirectory, iisAddrName);
                if (!Directory.Exists(path))
                {
                    result.bResult = true;
                    return result;
                }
                string encryptSoftId = EncryptUtil.Encrypt(softId);
                string encryptLgpwd = EncryptUtil.Encrypt(lgPwd);
                Server server = null;
                switch (configNameType)
                {
                    case "BWV10Service":
                        server = BLConfig.GetConfigV10(ser, ipAddr, dbName, dbPwd, encryptSoftId, encryptLgpwd);
                        break;
                    case "BWZMService":
                        server = BLConfig.GetConfigZM(ser, ipAddr, dbName, dbPwd, encryptSoftId, encryptLgpwd);
                        break;
                    case "BWFZZMService":
                        server = BLConfig.GetConfigELNELIX(ser, ipAddr, dbName, dbPwd, encryptSoftId, encryptLgpwd);
                        break;
                    case "BWV6Service":
                        server = BLConfig.GetConfigV6(ser, ipAddr, dbName, dbPwd, encryptSoftId, encryptLgpwd);
                        break;
                    case "BWZYService":
                        server = BLConfig.GetConfigZY(ser, ipAddr, dbName, dbPwd, encryptSoftId, encryptLgpwd);
                        break;
                    case "BWERPService":
                        server = BLConfig.GetConfigERP(ser, ipAddr, dbName, dbPwd, encryptSoftId, encryptLgpwd);
                        break;
                }
                if (server == null)
                {
                    result.bResult = true;
                    return result;
                }
                string file = Path.Combine(path, "config.xml");
                Server old = File.Exists(file) ? Xml.Load<Server>(file) : null;
                if (old != null)
                {
                    old.server = server.server;
                    old.ipAddr = server.ipAddr;
                    old.dbName = server.dbName;
                    old.dbPwd = server.dbPwd;
                    old.softId = server.softId;
                    old.lgPwd = server.lgPwd;
                    old.serviceType = server.serviceType;
                    server = old;
                }
                result.bResult = Xml.SaveConfig(server, path, "config.xml");
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        #endregion

        #region 数据库版本与升级脚本

        /// <summary>
        /// 取站点在数据库里记录的补丁版本号（没有时新增默认版本）
        /// </summary>
        public static string GetDBVer(string configNameType, string strConn, string path, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return DBCommonBLL.GetSysBDVal(strConn, configNameType);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// 后台软件版本低于 minVer 时返回 "1"；curVer 为后台当前版本
        /// </summary>
        public static string GetDBVer(string strConn, string minVer, out string dbName, out string curVer)
        {
            dbName = string.Empty;
            curVer = string.Empty;
            try
            {
                dbName = new SqlConnectionStringBuilder(strConn).InitialCatalog;
                curVer = DBCommonBLL.GetSysBDVal(strConn);
                return DBCommonBLL.GetHXSysBDVal(strConn, minVer);
            }
            catch (Exception ex)
            {
                curVer = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// 后台软件版本低于 var 时返回 "1"
        /// </summary>
        public static string GetHXDBVer(string configNameType, string strConn, string var, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return DBCommonBLL.GetHXSysBDVal(strConn, var);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// 视图是否存在
        /// </summary>
        public static bool IsShiTu(string strConn, string name, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return DBCommonBLL.GetShiTu(strConn, name) > 0;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        public static bool InsertSQLDbvar(string strConn, string sql, out string errMsg)
        {
            return DBCommonBLL.InsertSQLDbvar(strConn, sql, out errMsg);
        }

        public static bool UpdateDBVer(string configNameType, string strConn, string lastVer, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                return DBCommonBLL.UpdateDBVer(strConn, configNameType, lastVer);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 脚本目录下以日期命名、晚于 dbVer 且不晚于 upTime 的子目录，按日期排序
        /// </summary>
        public List<FileItem> GetUpdateList(DateTime upTime, string path, string dbVer)
        {
            DateTime ver;
            bool hasVer = DateTime.TryParse(dbVer, out ver);
            List<KeyValuePair<DateTime, FileItem>> list = new List<KeyValuePair<DateTime, FileItem>>();
            foreach (FileItem item in GetDirectoryItems(path))
            {
                DateTime dt;
                if (!DateTime.TryParse(item.Name, out dt))
                    continue;
                if (hasVer && dt <= ver)
                    continue;
                if (dt > upTime)
                    continue;
                list.Add(new KeyValuePair<DateTime, FileItem>(dt, item));
            }
            return list.OrderBy(k => k.Key).Select(k => k.Value).ToList();
        }

        /// <summary>
        /// 目录下的 .sql 文件，按名称排序
        /// </summary>
        public List<FileItem> GetFileItems(string path)
        {
            List<FileItem> list = new List<FileItem>();
            if (!Directory.Exists(path))
                return list;
            foreach (FileInfo fi in new DirectoryInfo(path).GetFiles("*.sql").OrderBy(f => f.Name))
                list.Add(new FileItem() { Name = fi.Name, FullName = fi.FullName });
            return list;
        }

        /// <summary>
        /// 目录下的子目录，按名称排序
        /// </summary>
        public List<FileItem> GetDirectoryItems(string path)
        {
            List<FileItem> list = new List<FileItem>();
            if (!Directory.Exists(path))
                return list;
            foreach (DirectoryInfo di in new DirectoryInfo(path).GetDirectories().OrderBy(d => d.Name))
                list.Add(new FileItem() { Name = di.Name, FullName = di.FullName });
            return list;
        }

        public static void DeleteFolder(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        #endregion

        #region 环境检查

        /// <summary>
        /// 检查本机SQL SERVER版本（V6除外）与账套的收银员数量
        /// </summary>
        public static bool Exec(bool isV6, string servername, string dbName, string user, string pwd, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                string url = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", servername, dbName, user, pwd);
                if (!isV6)
                {
                    string ss = DBCommonBLL.CreateSqlConnection("");
                    string sqlV = ss.Remove(3, (ss.Length - 3));
                    if (sqlV.Contains("6.") || sqlV.Contains("7.") || sqlV.Contains("8."))
                    {
                        Log.WriteLog(typeof(FrmConfig), "数据库版本2：" + sqlV);
                        if (UtilityHandler.ToIntEx(sqlV + "0") <= 8)
                        {
                            errMsg = "本机运行V10商业、专卖版本，默认连接的SQL SERVER软件版本过低，请使用 SQL SERVER 2008或以上版本";
                            return false;
                        }
                    }
                    if (ss.Contains("错误信息"))
                    {
                        errMsg = ss;
                        return false;
                    }
                }
                int Ress = DBCommonBLL.GetOperCount(url);
                if (Ress < 0)
                {
                    switch (Ress)
                    {
                        case -2:
                            errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
                            break;
                        case -3:
                            errMsg = "获取收银员组信息为空，请重试！";
                            break;
                    }
                    return false;
                }
            }
            catch (SqlException sql)
            {
                errMsg = "数据库连接错误：" + sql.Message;
                return false;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 本机是否安装了 SQL SERVER 服务
        /// </summary>
        public static bool ExistSqlServerService()
        {
            bool isExist = false;
            System.Text.StringBuilder svrStr = new System.Text.StringBuilder();
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            for (int i = 0; i < services.Length; i++)
            {
                svrStr.Append(services[i].DisplayName.ToString() + "  ****  ");
                if (services[i].DisplayName.ToString().Contains("SQL Server (") || services[i].DisplayName.ToString() == "MSSQLSERVER")
                {
                    isExist = true;
                }
            }
            Log.WriteDebug("服务：" + UtilityHandler.ToStringEx(svrStr));
            return isExist;
        }

        /// <summary>
        /// 注册 asp.net 4.0 到 IIS
        /// </summary>
        public static bool AspNetReg(out string msg)
        {
            msg = string.Empty;
            try
            {
                string fileName = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe";
                if (Environment.Is64BitOperatingSystem)
                {
                    fileName = @"C:\Windows\Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";
                }
                if (File.Exists(fileName) == false)
                {
                    fileName = fileName.Replace("C:", "D:");
                    if (File.Exists(fileName) == false)
                    {
                        fileName = fileName.Replace("D:", "E:");
                        if (File.Exists(fileName) == false)
                        {
                            msg = @"注册 asp.net 4.0 到IIS，找不到Aspnet_regiis.exe 的文件路径！";
                            return false;
                        }
                    }
                }
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    FileName = "cmd.exe",
                    Arguments = "/c " + fileName + " -i",
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                Process.Start(startInfo);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmConfig), ex);
                msg = @"注册 asp.net 4.0 到IIS错误：找不到Aspnet_regiis.exe 的文件路径  或者 IIS服务未安装正确，1、请检查IIS是否正确安装 。2、 获取一个Aspnet_regiis.exe 程序！";
                return false;
            }
        }

        /// <summary>
        /// 站点不存在或端口与界面不同时返回 true（需要创建）
        /// </summary>
        public static bool isCreateWebsite(string websiteName, object iPort)
        {
            int port = 0;
            if (IISAdminLib.IsExistWebsite(websiteName, ref port) == false)
            {
                return true;
            }
            return Tl.ToInt(iPort) != port;
        }

        #endregion
    }
}
