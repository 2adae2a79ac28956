/*
 * Resolves a SQL Server connection string for a licence id by trying three sources in turn: an
 * in-memory cache entry, a per-id XML file under ~/file/DBConfig, and a remote licence server.
 * Talking to the server takes two POST requests, a token request and then a licence request. Each
 * request carries its parameters in the query string and goes to a URL read from
 * ~/file/LicenceConfig/licence.xml, which is then cached. Server replies are deserialized into
 * Result-derived types. When the server returns database details, the built string is cached and
 * also written into a per-id XML file generated from the template 0.xml. Every file path is mapped
 * through HttpContext.Current, so these methods need an active web request.
 */
using System;
using System.Text;
using MILELOR.Utility;
using System.Net;
using System.IO;
using System.Xml;
using System.Data;
using System.Web;
using System.Data.SqlClient;
namespace MILELOR.DBUtility.DYMSSQL
{
    /// <summary>
    /// 授权相关信息获取
    /// </summary>
    public class LicenceBLL
    {
        #region Other
        /// <summary>
        /// 获取约定密钥
        /// </summary>
        /// <returns></returns>
        public static string GetSKey()
        {
            // The same key is sent as the sKey parameter and appended to the md5 input in
            // GetToken, so both uses must come from this one method.
            return "YOUR_SKEY";
        }

        /// <summary>
        /// 获取动态token
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="isfast"></param>
        /// <returns></returns>
        public static GettokenResult GetToken(string softId, string isfast)
        {
            GettokenResult result = new GettokenResult();
            // The result starts out failed, so either catch block returns bResult false with only
            // errMsg set.
            result.bResult = false;

            try
            {
                // WebClient appends QueryString to the request URI, so every parameter travels in
                // the URL and the POST body stays empty.
                WebClient webClient = new WebClient();
                webClient.QueryString.Add("softId", softId);
                webClient.QueryString.Add("isfast", isfast);
                webClient.QueryString.Add("action", "server/getToken");
                webClient.QueryString.Add("sKey", LicenceBLL.GetSKey());
                // The md5 value is HashEncode.DePwd over softId, the action name, isfast and the
                // key, concatenated in that order; changing the order or the parts changes the
                // value sent.
                webClient.QueryString.Add("md5", HashEncode.DePwd(UtilityHandler.GetEmpty(softId,"") + "server/getToken" + isfast + LicenceBLL.GetSKey()));


                // GetLicenceUrl is called inside the try, so a missing or broken licence.xml lands
                // in the general catch as "连接验证服务器异常".
                byte[] returnValue = webClient.UploadData(new Uri(GetLicenceUrl()), "POST", Encoding.UTF8.GetBytes(""));
                string returnResult = Encoding.UTF8.GetString(returnValue);
                // The deserialized reply replaces the whole object, so bResult, errMsg, itemId and
                // oResult all come from the server's JSON.
                result = JsonHelp.ToObject<GettokenResult>(returnResult);

            }
            catch (WebException ex)
            {
                // WebException covers connection failures and HTTP error responses from
                // UploadData.
                result.errMsg = "无法连接验证服务器";
                Log.WriteLog(typeof(LicenceBLL), ex);
            }
            catch (Exception ex)
            {
                result.errMsg = "连接验证服务器异常";
                Log.WriteLog(typeof(LicenceBLL), ex);
            }

            return result;
        }

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static string GetConnection(string softid)
        {
            //调用缓存读取数据库配置信息
            string server = string.Empty;

            try
            {
                #region 优先调用缓存

                // The cache key is built from softid as passed in; for example "12" gives
                // "BWCache_MSSqlDBConnet_12".
                string BWCache_MSSqlDBConnet_SoftId = GetBWCacheMSSqlDBConnetName(softid);

                try
                {
                    //优先通过缓存的方式获取连接指向
                    server = (Cache.GetCache(BWCache_MSSqlDBConnet_SoftId) == null) ?   "" : Cache.GetCache(BWCache_MSSqlDBConnet_SoftId).ToString();
                    // An empty cache entry falls back to the per-id XML file, and that method also
                    // stores what it reads under the same key.
                    if (string.IsNullOrEmpty(server))
                        //没有缓存，走XML通化
                        server = GetConnectionStringFromXML(softid);
                }
                catch (Exception ex)
                {
                    // Errors here, including a missing DBConfig file, are only logged and then
                    // swallowed, so control moves on to the licence server.
                    Log.WriteLog(typeof(LicenceBLL), "(" + softid + ")读取 DBConfig 配置文件(缓存+XML模式) 时发生异常：" + ex.Message);
                }

                #endregion

                #region 调用XML



                // The string is trimmed, so a cached or XML value made only of whitespace counts
                // as empty and triggers the server lookup.
                server = UtilityHandler.GetEmpty(server, "").Trim();
                // 从运营服务器中获取授权信息
                if (string.IsNullOrEmpty(server) || server == "")
                {
                    // isfast "0" is passed, and softid goes by ref, so after this call it holds
                    // the softId that GetLicence wrote back from the token response.
                    sys_t_reg_InfoResult result = LicenceBLL.GetLicence(ref softid, "0");

                    if (result.bResult)
                    {
                        // Example: db_ip "dbhost", db_port 1433, db_name "shop", db_sa "sa",
                        // db_pwd "pw" give "server=dbhost,1433;database=shop;uid=sa;pwd=pw
                        // ;Application Name=bwfood;...". The format must match
                        // CreateConnectionStringFromXML exactly, or that method rewrites the file
                        // on every call.
                        server = string.Format("server={0},{1};database={2};uid={3};pwd={4} " +
                        ";Application Name=bwfood;Workstation ID=bwfood;Connection Timeout=360", result.dbInfo.db_ip, result.dbInfo.db_port,
                        result.dbInfo.db_name, result.dbInfo.db_sa, result.dbInfo.db_pwd
                        );


                        // The cache key used here was computed before GetLicence ran, from the
                        // softid passed in.
                        Cache.SetCache(BWCache_MSSqlDBConnet_SoftId, server);
                        // The file is written for the softid value returned by GetLicence, and
                        // db_name is passed as both the configuration name and the database.
                        LicenceBLL.CreateConnectionStringFromXML(Utils.ToIntEx(softid), result.dbInfo.db_name,
                            result.dbInfo.db_ip, Utils.ToStringEx(result.dbInfo.db_port), result.dbInfo.db_name, result.dbInfo.db_sa, result.dbInfo.db_pwd);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // If the cache, the XML file and the server all come up empty without an exception, an
            // empty string is returned.
            return server;
        }

        /// <summary>
        ///  【独占模式(XML配置模式)】 获取数据库连接
        /// </summary>
        /// <param name="softid">授权码</param> 
        /// <returns></returns>
        public static string GetConnectionStringFromXML(string softid)
        {
            string server = string.Empty;
            try
            {
                // A null id is rejected at once; the wrapping catch below adds its own prefix to
                // the message.
                if (softid == null)
                {
                    throw new Exception("在获取数据库连接串(XML模式)时，参数softid不能为空!");
                }

                bool appSetModel = (softid == null) /*提取 【[/file/...]】独立目录*/;
                // For softid "12" the path becomes MapPath("~/file") + "\DBConfig\12.xml".
                string path = string.Format("{0}{1}.xml", HttpContext.Current.Request.MapPath("~/file"), appSetModel ? "bin\\DBConfig" : ("\\DBConfig\\" + softid));
                var pathDir = server = Path.GetDirectoryName(path);

                // A missing directory is created, but a missing file still throws just below.
                if (!Directory.Exists(pathDir))
                {
                    Directory.CreateDirectory(pathDir);
                }

                if (!File.Exists(path))
                {
                    throw new Exception("DBConfig 配置文件不存在!");
                }

                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(path);
                if (xdoc == null)
                {
                    throw new Exception(string.Format("读取 DBConfig 配置文件 失败[{0}]", new object[] { path }));
                }

                // The XPath is //ArrayOfDBConfiguration/DBConfiguration/db[@name = 'DefaultDB'],
                // so only the node named DefaultDB is read.
                XmlNode xn = xdoc.SelectSingleNode(string.Format("//{0}/{1}/{2}[@{3} = '{4}']", (object)"ArrayOfDBConfiguration", (object)"DBConfiguration", (object)"db", (object)"name", (object)"DefaultDB"));
                if (xn == null)
                {
                    throw new Exception("DBConfig 配置文件 尚未配置节点[DefaultDB]");
                }

                // A node without a connectionString attribute raises a NullReferenceException
                // here, and that exception is wrapped by the catch below.
                server = xn.Attributes["connectionString"].Value;


                string BWCache_MSSqlDBConnet_SoftId = GetBWCacheMSSqlDBConnetName(softid);

                if (string.IsNullOrEmpty(server))
                {
                    throw new Exception("DBConfig 配置文件 中节点[DefaultDB]尚未配置连接串");
                }

                if (appSetModel)
                {
                    Cache.SetCache(BWCache_MSSqlDBConnet_SoftId, server);
                }
                else
                {
                    // The string is cached with a dependency on the same per-id file, given as a
                    // virtual path.
                    Cache.SetCacheDependency(BWCache_MSSqlDBConnet_SoftId, server, appSetModel ? "~/bin/DBConfig.xml" : "~/file/DBConfig/" + softid + ".xml");
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the checks above, reaches the caller as one exception
                // whose message starts with the encryption hint and ends with the inner message.
                throw new Exception("读取 DBConfig 配置文件(XML模式) 时发生异常，可能原因：1）连接串是否加密；2）" + ex.Message);
            }

            return server;
        }

        /// <summary>
        /// 获取 SQLCache 缓存服务依赖名称 20130828
        /// </summary>
        /// <param name="softid">授权码</param>
        /// <returns>服务依赖名称</returns>
        public static string GetBWCacheMSSqlDBConnetName(string softid)
        {
            // GetConnection and GetConnectionStringFromXML both use this name, so they read and
            // write the same cache entry; a null softid yields the prefix alone.
            return "BWCache_MSSqlDBConnet_" + softid;
        }

        /// <summary>
        /// 授权检查
        /// </summary>
        /// <returns></returns>
        public static sys_t_reg_InfoResult GetLicence(ref string softId, string isfast)
        {
            sys_t_reg_InfoResult result = new sys_t_reg_InfoResult();
            result.bResult = false;

            try
            {
                //检查服务器
                string tokenKey = string.Empty;

                // Step one of the exchange: on success the token reply carries the softId in
                // errMsg, the token key in itemId and the key for step two in oResult.
                GettokenResult tokenResult = LicenceBLL.GetToken(softId, isfast);
                if (!tokenResult.bResult)
                {
                    // A failed token request returns at once with the token's message, and no
                    // licence request is made.
                    result.errMsg = tokenResult.errMsg;
                    return result;
                }

                //token时返回所连接的数据库信息
                softId = tokenResult.errMsg;
                // The token key is sent as itemId and is also the last part of the md5 input.
                tokenKey = tokenResult.itemId;


                WebClient webClient = new WebClient();
                // By this point softId already holds the token's errMsg, so softIdTemp is that
                // server-supplied id; it is both sent and hashed below.
                string softIdTemp = isfast == "0" ? softId : tokenResult.errMsg;
                webClient.QueryString.Add("softId", softIdTemp);
                webClient.QueryString.Add("action", "server/getLicence");
                // This request uses the oResult from the token reply as sKey, not GetSKey.
                webClient.QueryString.Add("sKey", Utils.ToStringEx(tokenResult.oResult));
                webClient.QueryString.Add("itemId", tokenKey);
                // The hash input here is softId + "server/getLicence" + sKey + itemId, in that
                // order.
                webClient.QueryString.Add("md5", HashEncode.DePwd(UtilityHandler.GetEmpty(softIdTemp, "") + "server/getLicence" + Utils.ToStringEx(tokenResult.oResult) + tokenKey));


                byte[] returnValue = webClient.UploadData(new Uri(GetLicenceUrl()), "POST", Encoding.UTF8.GetBytes(""));
                string returnResult = Encoding.UTF8.GetString(returnValue);
                // The server's JSON replaces the result, including dbInfo, which GetConnection
                // reads.
                result = JsonHelp.ToObject<sys_t_reg_InfoResult>(returnResult);

                // For isfast "1", a successful reply has errMsg overwritten with the softId that
                // was used, so the caller can read it from there.
                if (result.bResult && isfast == "1")
                {
                    result.errMsg = softIdTemp;
                }
            }
            catch (WebException ex)
            {
                // The messages here end with "!", which tells them apart from the GetToken
                // messages when they reach a caller.
                result.errMsg = "无法连接验证服务器!";
                Log.WriteLog(typeof(LicenceBLL), ex);
            }
            catch (Exception ex)
            {
                result.errMsg = "连接验证服务器异常!";
                Log.WriteLog(typeof(LicenceBLL), ex);
            }

            return result;
        }

        /// <summary>
        /// 从配置文件中获取授权服务器URL
        /// </summary>
        /// <returns></returns>
        public static string GetLicenceUrl()
        {
            string licenceurl = string.Empty;
            try
            {
                #region 优先调用缓存
                // The URL is cached under this fixed key, so the XML file is read only while no
                // non-empty cached value exists.
                string BWCache_LicenceUrl = "BWCache_LicenceUrl";

                //优先通过缓存的方式获取连接指向
                licenceurl = (Cache.GetCache(BWCache_LicenceUrl) == null) ? "" : Cache.GetCache(BWCache_LicenceUrl).ToString().Trim();
                // A cached URL is returned at once and skips the file entirely.
                if (!string.IsNullOrEmpty(licenceurl))
                {
                    return licenceurl;
                }
                #endregion

                #region [调用配置文件]
                //加载licence配置文件 
                string licenceXml = "~/file/LicenceConfig/licence.xml";

                // MapPath needs HttpContext.Current, so a call made outside a web request fails
                // here and is reported by the outer catch.
                string licencePath = HttpContext.Current.Request.MapPath(licenceXml);
                try
                {
                    if (!File.Exists(licencePath))
                    {
                        throw new Exception("授权 配置文件不存在!");
                    }

                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(licencePath);

                    // The XPath is
                    // //ArrayOfLicenceConfiguration/LicenceConfiguration/licence[@name =
                    // 'LicenceUrl'], and the url attribute of that node is read.
                    XmlNode xn = xdoc.SelectSingleNode(string.Format("//{0}/{1}/{2}[@{3} = '{4}']", "ArrayOfLicenceConfiguration", "LicenceConfiguration", "licence", "name", "LicenceUrl"));
                    if (xn == null)
                    {
                        throw new Exception("授权 配置文件 尚未配置节点[licence]");
                    }
                    licenceurl = xn.Attributes["url"].Value;
                }
                catch (Exception licencexmlex)
                {
                    // The inner cause is logged only at debug level and replaced with a generic
                    // message.
                    Log.WriteDebug(typeof(LicenceBLL), licencexmlex);
                    throw new Exception("加载licenceXML错误");
                }


                // An empty url attribute also aborts, so an empty URL is never cached.
                if (string.IsNullOrEmpty(licenceurl))
                {
                    throw new Exception("DBConfig 配置文件 中节点[licence]尚未配置连接串");
                }
                // The URL is cached with a dependency on the licence.xml virtual path.
                Cache.SetCacheDependency(BWCache_LicenceUrl, licenceurl, licenceXml);
                #endregion
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LicenceBLL), ex);
                // Callers always see this single message, whichever step failed; the cause goes
                // only to the log.
                throw new Exception("获取授权服务器接口URL异常");
            }

            return licenceurl;
        }

        /// <summary>
        /// 【独占模式(XML配置模式)】调用数据库连接 逻辑处理
        /// </summary>
        /// <param name="softid">授权码</param> 
        /// <param name="DBName">连接串配置名称（软件用）</param>
        /// <param name="Server">服务器地址</param>
        /// <param name="database">数据库</param>
        /// <param name="UserId">用户</param>
        /// <param name="Password">密码</param>
        /// <returns></returns>
        public static bool CreateConnectionStringFromXML(int? softid, string DBName, string Server, string Port, string database, string UserId, string Password)
        {
            try
            {
                bool bReturn = false;

                // A null id returns false without touching any file.
                if (softid == null)
                {
                    return bReturn;
                }

                DBName = (DBName == null) ? "" : DBName.Trim();
                // A null or blank configuration name defaults to "DefaultDB".
                DBName = string.IsNullOrEmpty(DBName) ? "DefaultDB" : DBName;

                Server = (Server == null) ? "" : Server.Trim();
                database = (database == null) ? "" : database.Trim();
                UserId = (UserId == null) ? "" : UserId.Trim();
                // Server, database and UserId must be non-empty after trimming, or the method
                // returns false. Port and Password are neither checked nor trimmed.
                if (!string.IsNullOrEmpty(Server) &&
                    !string.IsNullOrEmpty(database) &&
                    !string.IsNullOrEmpty(UserId))
                {
                    // Files live in MapPath("~/file") + "/DBConfig\"; for softid 12 the template
                    // is ...DBConfig\0.xml and the target is ...DBConfig\12.xml.
                    string DBConfigpath = string.Format("{0}{1}", HttpContext.Current.Request.MapPath("~/file"), "/DBConfig\\");
                    if (!Directory.Exists(DBConfigpath))
                    {
                        Directory.CreateDirectory(DBConfigpath);
                    }
                    string path1 = DBConfigpath + "0.xml";

                    //独立目录
                    string path2 = DBConfigpath + (int)softid + ".xml";
                    // When no per-id file exists yet, it is generated from the template, and the
                    // result depends on whether 0.xml exists.
                    if (!File.Exists(path2))
                    {//path1模版文件存在
                        return CreateConnectionStringFromXMLFile(path1, path2, softid, DBName, Server, Port, database, UserId, Password);
                    }


                    //独立文件存在：存在时验证文件中的配置信息
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(path2);
                    // The lookup uses DBName, while files generated from the template always name
                    // their node "DefaultDB".
                    XmlNode xn = xdoc.SelectSingleNode(string.Format("//{0}/{1}/{2}[@{3} = '{4}']", "ArrayOfDBConfiguration", "DBConfiguration", "db", "name", DBName));
                    if (xn == null)
                    {//若升级后补加了配置名称，不会生成新配置
                        // The file is deleted before regenerating because the writer opens it
                        // without truncating.
                        File.Delete(path2);
                        return CreateConnectionStringFromXMLFile(path1, path2, softid, DBName, Server, Port, database, UserId, Password);
                    }

                    string connectionString = xn.Attributes["connectionString"].Value;
                    // This string must match the one built in GetConnection and in
                    // CreateConnectionStringFromXMLFile character for character, including the
                    // space before ";Application Name".
                    string newConnectionString = string.Format("server={0},{1};database={2};uid={3};pwd={4} " +
                       ";Application Name=bwfood;Workstation ID=bwfood;Connection Timeout=360", Server, Port, database, UserId, Password);

                    //验证配置是否一致
                    if (connectionString != newConnectionString)
                    {
                        // A mismatch, such as a changed password or port, deletes the file and
                        // rebuilds it from the template with the new values.
                        File.Delete(path2);
                        return CreateConnectionStringFromXMLFile(path1, path2, softid, DBName, Server, Port, database, UserId, Password);
                    }

                    // true means an existing file already holds exactly the expected connection
                    // string.
                    bReturn = true;
                }
                return bReturn;
            }
            catch (Exception ex)
            {
                // Errors from file access or XML parsing are rethrown with a prefixed message; a
                // missing connectionString attribute on a found node also ends up here.
                throw new Exception("创建 DBConfig 配置文件(XML模式) 时发生异常，可能原因：1）" + ex.Message);
            }
        }

        /// <summary>
        /// 使用[模版文件 DBConfig/0.xml]生成 [配置文件 DBConfig/{softID}.xml]文件
        /// </summary>
        /// <param name="f1">源文件地址</param>
        /// <param name="f2">目标文件地址</param>
        /// <param name="softid">授权码</param>
        /// <param name="DBName">连接串配置名称（软件用）</param>
        /// <param name="Server">服务器地址</param>
        /// <param name="database">数据库</param>
        /// <param name="UserId">用户</param>
        /// <param name="Password">密码</param>
        /// <returns></returns>
        public static bool CreateConnectionStringFromXMLFile(string f1, string f2, int? softid, string DBName, string Server, string Port, string database, string UserId, string Password)
        {
            bool bReturn = false;

            // A missing template returns false, so no per-id file is created.
            if (!File.Exists(f1))
            {
                return bReturn;
            }

            string dbConnect = "";
            // Opened only for reading; since existence was checked above, OpenOrCreate opens the
            // existing template.
            using (FileStream f = new FileStream(f1, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read))
            {
                StreamReader stream = new StreamReader(f);
                string connectionString = string.Format("server={0},{1};database={2};uid={3};pwd={4} " +
                ";Application Name=bwfood;Workstation ID=bwfood;Connection Timeout=360", Server, Port, database, UserId, Password);

                // The placeholders [DBName] and [connectionString] are replaced in the template
                // text; [DBName] always becomes "DefaultDB", whatever DBName is passed.
                dbConnect = stream
                    .ReadToEnd()
                    .Replace("[DBName]", "DefaultDB")
                    .Replace("[connectionString]", connectionString);
                stream.Close();
                stream.Dispose();
            }

            // OpenOrCreate does not truncate, so f2 must not already exist; callers call this only
            // after a File.Exists check or a File.Delete, otherwise old bytes could remain past
            // the new text.
            using (FileStream f = new FileStream(f2, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Write))
            {
                StreamWriter mStreamWriter = new StreamWriter(f);
                //开始写入
                mStreamWriter.Write(dbConnect);

                //清空缓冲区
                mStreamWriter.Close();
                //关闭流
                mStreamWriter.Dispose();
            }

            // true is returned once the writer has been closed, which flushes the text to f2.
            bReturn = true;
            return bReturn;
        }

        #endregion
    }

    #region class
    /// <summary>
    /// 返回结果实体
    /// </summary>
    public class Result
    {
        /// <summary>
        /// In the token reply this holds the key that GetLicence sends as sKey in its second
        /// request.
        /// </summary>
        public virtual object oResult { get; set; }

        public virtual bool bResult { get; set; }

        /// <summary>
        /// Holds the failure message, but on a successful token reply it carries the softId, and
        /// after a successful isfast "1" licence call it holds the softId that was used.
        /// </summary>
        public virtual string errMsg { get; set; }

        public virtual string sErrCode { get; set; }
    }

    /// <summary>
    /// 数据库配置表
    /// </summary>
    public class sys_t_db_info
    {

        #region Model
        private int _db_id;
        private string _db_ip;
        /// <summary>
        /// GetConnection uses this both as the database in the connection string and as the
        /// configuration name for the XML file.
        /// </summary>
        private string _db_name;
        private string _db_sa;
        private string _db_pwd;
        /// <summary>
        /// Formatted after the host with a comma, as in "server=dbhost,1433".
        /// </summary>
        private int _db_port;
        private string _db_status;
        public int db_id
        {
            set { _db_id = value; }
            get { return _db_id; }
        }
        public string db_ip
        {
            set { _db_ip = value; }
            get { return _db_ip; }
        }
        public string db_name
        {
            set { _db_name = value; }
            get { return _db_name; }
        }
        public string db_sa
        {
            set { _db_sa = value; }
            get { return _db_sa; }
        }
        public string db_pwd
        {
            set { _db_pwd = value; }
            get { return _db_pwd; }
        }
        public int db_port
        {
            set { _db_port = value; }
            get { return _db_port; }
        }
        public string db_status
        {
            set { _db_status = value; }
            get { return _db_status; }
        }
        #endregion Model

    }

    /// <summary>
    /// 授权信息表
    /// </summary>
    public class sys_t_register_info
    {
        private int _softid;
        private string _reg_pw;
        private string _reg_qq;
        private string _reg_email;
        private string _reg_tel;
        private string _reg_linkman;
        private int _reg_num;
        private string _reg_ver;
        private String _reg_name;
        private DateTime? _reg_date;
        private DateTime? _reg_start;
        private DateTime? _reg_end;
        private string _reg_addr;
        private string _reg_trade;
        private string _reg_type;
        private string _reg_check;


        public int softid
        {
            set { this._softid = value; }
            get { return this._softid; }
        }

        public string reg_pw
        {
            set { this._reg_pw = value; }
            get { return this._reg_pw; }
        }

        public string reg_qq
        {
            set { this._reg_qq = value; }
            get { return this._reg_qq; }
        }

        public string reg_email
        {
            set { this._reg_email = value; }
            get { return this._reg_email; }
        }

        public string reg_tel
        {
            set { this._reg_tel = value; }
            get { return this._reg_tel; }
        }

        public string reg_linkman
        {
            set { this._reg_linkman = value; }
            get { return this._reg_linkman; }
        }

        public int reg_num
        {
            set { this._reg_num = value; }
            get { return this._reg_num; }
        }

        public string reg_ver
        {
            set { this._reg_ver = value; }
            get { return this._reg_ver; }
        }

        public string reg_name
        {
            set { this._reg_name = value; }
            get { return this._reg_name; }
        }

        public DateTime? reg_date
        {
            set { this._reg_date = value; }
            get { return this._reg_date; }
        }
        public DateTime? reg_start
        {
            set { this._reg_start = value; }
            get { return this._reg_start; }
        }

        public DateTime? reg_end
        {
            set { this._reg_end = value; }
            get { return this._reg_end; }
        }

        public string reg_addr
        {
            set { this._reg_addr = value; }
            get { return this._reg_addr; }
        }

        public string reg_trade
        {
            set { this._reg_trade = value; }
            get { return this._reg_trade; }
        }

        public string reg_type
        {
            set { this._reg_type = value; }
            get { return this._reg_type; }
        }

        public string reg_check
        {
            set { this._reg_check = value; }
            get { return this._reg_check; }
        }

        #region ext

        public string item_ver
        {
            set;
            get;
        }

        public string item_id
        {
            set;
            get;
        }

        public string agent_id
        {
            set;
            get;
        }

        public string is_oem { get; set; }

        public string oem_val { get; set; }

        #endregion
    }

    /// <summary>
    /// 授权信息返回结果
    /// </summary>
    public class sys_t_reg_InfoResult : Result
    {
        /// <summary>
        /// Filled from the licence server's JSON together with dbInfo; GetConnection reads only
        /// dbInfo.
        /// </summary>
        public sys_t_register_info regInfo { get; set; }
        public sys_t_db_info dbInfo { get; set; }
    }
    
    #endregion
}
