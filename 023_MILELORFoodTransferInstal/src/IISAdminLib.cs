using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MILELOR.Utility;
namespace MILELOR.Food.Transfer.Instal
{
    public class IISAdminLib
    {
        private static string hostName = "localhost";
        /// <summary>
        /// When this is null, GetDirectoryEntry binds with the current process identity; any
        /// non-null value, even an empty one, makes it send explicit credentials.
        /// </summary>
        private static string userName;
        private static string password;

        #region 远程配置

        /// <summary>
        /// 主机名
        /// </summary>
        public static string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public static string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// 密码（需先指定用户名）
        /// </summary>
        public static string Password
        {
            get { return password; }
            set
            {
                // UserName must be set before Password; a null UserName means the current
                // identity, and an empty name is rejected.
                if (UserName != null && UserName.Length < 1)
                {
                    throw new ArgumentException("还没有指定好用户名，请先指定用户名");
                }
                password = value;
            }
        }

        /// <summary>
        /// 设置远程主机、用户名和密码
        /// </summary>
        public static void RemoteConfig(string hostName, string userName, string password)
        {
            // UserName is assigned before Password so that the Password setter checks the new name
            // rather than the old one. Passing a null userName switches later calls back to the
            // current identity.
            HostName = hostName;
            UserName = userName;
            Password = password;
        }

        /// <summary>
        /// 获得指定路径的目录项（指定了用户名时使用凭据）
        /// </summary>
        public static DirectoryEntry GetDirectoryEntry(string entPath)
        {
            DirectoryEntry entry;
            // Stored credentials with Secure authentication are used only when UserName is
            // non-null; in that case Password is passed as it is, even if it was never set.
            if (UserName == null)
            {
                entry = new DirectoryEntry(entPath);
            }
            else
            {
                entry = new DirectoryEntry(entPath, UserName, Password, AuthenticationTypes.Secure);
            }
            return entry;
        }

        #endregion

        #region 创建、删除、启动、停止网站

        /// <summary>
        /// 创建网站（含应用程序池）
        /// </summary>
        /// <param name="param">网站参数</param>
        /// <returns>成功时message为新网站编号</returns>
        public static MILELOR.Food.Model.SaveReturnResult CreateNewWebSite_test(MILELOR.Food.Model.TransferModel.IISPropertieParam param)
        {
            MILELOR.Food.Model.SaveReturnResult result = new MILELOR.Food.Model.SaveReturnResult();
            // The result starts as a failure. Only the last lines, after every IIS commit, set
            // intReturn to 1, set boolReturn to true and put the new site number into message.
            // Each validation failure returns early with its own message and creates nothing.
            result.intReturn = 0;
            result.boolReturn = false;
            result.message = "失败!";
            DirectoryEntry rootEntry = null;
            DirectoryEntry siteEntry = null;
            DirectoryEntry virtualDir = null;
            try
            {
                // Trim on a null field throws; the catch below logs the exception and the generic
                // failure result is returned.
                param.WebSiteName = param.WebSiteName.Trim();
                param.WebSitePath = param.WebSitePath.Trim();
                param.WebSiteIP = param.WebSiteIP.Trim();
                param.WebSiteTCPPort = param.WebSiteTCPPort.Trim();
                param.WebSiteDefaultDoc = param.WebSiteDefaultDoc.Trim();

                if (string.IsNullOrEmpty(param.WebSiteName))
                {
                    result.message = "请输入 网站名称!";
                    return result;
                }
                if (string.IsNullOrEmpty(param.WebSitePath))
                {
                    result.message = "请输入 网站路径!";
                    return result;
                }
                if (!FileHandler.IsPhysicalDirectory(param.WebSitePath))
                {
                    result.message = "路径不存在或不是一个目录!";
                    return result;
                }
                if (string.IsNullOrEmpty(param.WebSiteTCPPort))
                {
                    result.message = "请输入 TCP 端口!";
                    return result;
                }
                if (string.IsNullOrEmpty(param.WebSiteDefaultDoc))
                {
                    result.message = "请输入 网站首页!";
                    return result;
                }

                string siteComment = param.WebSiteName;
                string serverName = "localhost";
                string bindString = string.Format("{0}:{1}:{2}", param.WebSiteIP, param.WebSiteTCPPort, "");

                // This is an exact string comparison against existing single-value bindings, so
                // the same port on a different IP is not treated as a conflict.
                if (!EnsureNewSiteEnavaible(bindString))
                {
                    result.message = "已存在这样的网站[" + bindString + "]!";
                    return result;
                }

                // The application pool takes the site's name. If a pool with that name already
                // exists, it is reused without calling ModifyAppPool, so its runtime settings stay
                // as they are.
                if (!IISAppPools.IsAppPoolName(param.WebSiteName))
                {
                    if (!IISAppPools.AddAppPool(param.WebSiteName))
                    {
                        result.message = "创建程序应用池[" + param.WebSiteName + "]失败!";
                        return result;
                    }
                    if (!IISAppPools.ModifyAppPool(param.WebSiteName))
                    {
                        result.message = "修改程序应用池[" + param.WebSiteName + "]失败!";
                        return result;
                    }
                }

                // This root entry binds to localhost without the stored credentials, whereas the
                // site number below is read through GetDirectoryEntry.
                rootEntry = new DirectoryEntry("IIS://localhost/w3svc");
                // The new number is one more than the highest existing site number on localhost;
                // for example, sites 1, 2 and 5 give 6, even though 3 is free.
                int siteId = Convert.ToInt32(GetNewWebSiteID(serverName));
                object[] createArgs = new object[] { "IIsWebServer", siteId };
                // The ADSI Create method returns a new IIsWebServer node named after the chosen
                // number; it is written to the metabase only when CommitChanges is called.
                siteEntry = (DirectoryEntry)rootEntry.Invoke("Create", createArgs);
                siteEntry.Properties["KeyType"][0] = "IIsWebServer";
                siteEntry.Properties["ServerComment"][0] = siteComment;
                siteEntry.Properties["ServerComment"].Value = siteComment;
                siteEntry.Properties["ServerState"][0] = 2;
                siteEntry.Properties["ServerSize"][0] = 1;
                siteEntry.Properties["ServerBindings"].Add(bindString);
                // Links the site to the pool that was created or found above under the same name.
                siteEntry.Properties["AppPoolid"].Value = param.WebSiteName;
                // The server node has to be committed before the Root child can be added under it.
                siteEntry.CommitChanges();
                rootEntry.CommitChanges();

                // Root is the site's top-level virtual directory; AppCreate makes it an
                // application before its access and document properties are set.
                virtualDir = siteEntry.Children.Add("Root", "IIsWebVirtualDir");
                virtualDir.Invoke("AppCreate", new object[] { true });
                // Sets the validated physical path, turns on read, script and anonymous access,
                // turns off execute, write, source and directory browsing, and enables the given
                // default document.
                virtualDir.Properties["Path"][0] = param.WebSitePath;
                virtualDir.Properties["EnableDirBrowsing"][0] = false;
                virtualDir.Properties["AuthAnonymous"][0] = true;
                virtualDir.Properties["AccessExecute"][0] = false;
                virtualDir.Properties["AccessRead"][0] = true;
                virtualDir.Properties["AccessWrite"][0] = false;
                virtualDir.Properties["AccessScript"][0] = true;
                virtualDir.Properties["AccessSource"][0] = false;
                virtualDir.Properties["FrontPageWeb"][0] = false;
                virtualDir.Properties["KeyType"][0] = "IIsWebVirtualDir";
                virtualDir.Properties["AppFriendlyName"][0] = "默认应用程序";
                virtualDir.Properties["AppIsolated"][0] = 2;
                virtualDir.Properties["DefaultDoc"][0] = param.WebSiteDefaultDoc;
                virtualDir.Properties["EnableDefaultDoc"][0] = true;
                // Commits run from child to site to root, so each level is saved after the level
                // beneath it.
                virtualDir.CommitChanges();
                siteEntry.CommitChanges();
                rootEntry.CommitChanges();

                virtualDir.Close();
                siteEntry.Close();
                rootEntry.Close();

                // On success, message holds the new site number, not a text message.
                result.message = siteId.ToString();
                result.intReturn = 1;
                result.boolReturn = true;
            }
            catch (Exception ex)
            {
                // Every exception is only logged. Nodes or pools that were already committed stay
                // in place, and the caller receives the failure result.
                Log.WriteLog(typeof(IISAdminLib), ex);
            }
            finally
            {
                if (virtualDir != null) virtualDir.Dispose();
                if (siteEntry != null) siteEntry.Dispose();
                if (rootEntry != null) rootEntry.Dispose();
            }
            return result;
        }

        /// <summary>
        /// 创建网站
        /// </summary>
        /// <param name="siteInfo">网站信息</param>
        public static void CreateNewWebSite(NewWebSiteInfo siteInfo)
        {
            // This variant throws when the binding is taken, uses HostName and the stored
            // credentials, and reuses the lowest free site number through GetNewWebSiteID().
            if (!EnsureNewSiteEnavaible(siteInfo.BindString))
            {
                throw new ArgumentException("已经有了这样的网站了。" + Environment.NewLine + siteInfo.BindString);
            }

            string entPath = string.Format("IIS://{0}/w3svc", HostName);
            using (DirectoryEntry rootEntry = GetDirectoryEntry(entPath))
            {
                // Returns the lowest unused number, so a gap left by a deleted site is filled
                // first.
                string newSiteNum = GetNewWebSiteID();
                using (DirectoryEntry newSiteEntry = rootEntry.Children.Add(newSiteNum, "IIsWebServer"))
                {
                    // The site node is committed before its properties are set, and a failure while
                    // setting them deletes it again.
                    newSiteEntry.CommitChanges();

                    try
                    {
                        newSiteEntry.Properties["ServerBindings"].Value = siteInfo.BindString;
                        newSiteEntry.Properties["ServerComment"].Value = siteInfo.CommentOfWebSite;
                        newSiteEntry.CommitChanges();
                    }
                    catch
                    {
                        // DeleteTree removes the node committed just above, so no half-configured
                        // site remains, and then the original exception is rethrown.
                        newSiteEntry.DeleteTree();
                        throw;
                    }

                    // The root virtual directory is committed empty first and then receives the
                    // physical path in a second commit.
                    using (DirectoryEntry vdEntry = newSiteEntry.Children.Add("root", "IIsWebVirtualDir"))
                    {
                        vdEntry.CommitChanges();
                        vdEntry.Properties["Path"].Value = siteInfo.WebPath;
                        vdEntry.CommitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// 按名称删除网站
        /// </summary>
        public static void DeleteWebSiteByName(string siteName)
        {
            // A name that is not found gives "", which is rejected before any path is built.
            string siteNum = GetWebSiteNum(siteName);
            if (siteNum == "")
            {
                throw new ArgumentException("没有找到这样的网站。" + Environment.NewLine + siteName);
            }
            string siteEntPath = string.Format("IIS://{0}/w3svc/{1}", HostName, siteNum);
            using (DirectoryEntry siteEntry = GetDirectoryEntry(siteEntPath))
            {
                string rootPath = string.Format("IIS://{0}/w3svc", HostName);
                using (DirectoryEntry rootEntry = GetDirectoryEntry(rootPath))
                {
                    // The site is removed through its parent's Children collection, and committing
                    // the parent saves the removal.
                    rootEntry.Children.Remove(siteEntry);
                    rootEntry.CommitChanges();
                }
            }
        }

        /// <summary>
        /// 启动网站
        /// </summary>
        public static void StartWebSite(string siteName)
        {
            // Resolves the name by binding or comment and then calls the ADSI Start method
            // directly on that site node.
            string siteNum = GetWebSiteNum(siteName);
            string siteEntPath = string.Format("IIS://{0}/w3svc/{1}", HostName, siteNum);
            using (DirectoryEntry siteEntry = GetDirectoryEntry(siteEntPath))
            {
                siteEntry.Invoke("Start", new object[0]);
            }
        }

        /// <summary>
        /// 停止网站
        /// </summary>
        public static void StopWebSite(string siteName)
        {
            // Same lookup as StartWebSite, followed by the ADSI Stop method on the site node.
            string siteNum = GetWebSiteNum(siteName);
            string siteEntPath = string.Format("IIS://{0}/w3svc/{1}", HostName, siteNum);
            using (DirectoryEntry siteEntry = GetDirectoryEntry(siteEntPath))
            {
                siteEntry.Invoke("Stop", new object[0]);
            }
        }

        #endregion

        #region 网站编号与绑定

        /// <summary>
        /// 按绑定或说明查找网站编号
        /// </summary>
        /// <returns>找到返回编号，否则返回空字符串</returns>
        public static string GetWebSiteNum(string siteName)
        {
            // The name is matched literally against the whole binding or comment.
            Regex regex = new Regex("^" + Regex.Escape(siteName) + "$");
            string tmpStr;
            string entPath = string.Format("IIS://{0}/w3svc", HostName);
            using (DirectoryEntry rootEntry = GetDirectoryEntry(entPath))
            foreach (DirectoryEntry child in rootEntry.Children)
            using (child)
            {
                if (child.SchemaClassName == "IIsWebServer")
                {
                    // When a property holds several values, Value is an array whose ToString gives
                    // the type name, so only a site with a single binding can match by binding.
                    // For example, siteName ":80:" matches a site whose only binding is ":80:".
                    if (child.Properties["ServerBindings"].Value != null)
                    {
                        tmpStr = child.Properties["ServerBindings"].Value.ToString();
                        // Bindings are tested before the comment, and the first site matching
                        // either one wins.
                        if (regex.Match(tmpStr).Success)
                        {
                            // child.Name is the numeric site number, which callers use as the last
                            // path segment.
                            return child.Name;
                        }
                    }
                    if (child.Properties["ServerComment"].Value != null)
                    {
                        tmpStr = child.Properties["ServerComment"].Value.ToString();
                        if (regex.Match(tmpStr).Success)
                        {
                            return child.Name;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 获得最小的未使用网站编号
        /// </summary>
        public static string GetNewWebSiteID()
        {
            List<int> siteIds = new List<int>();
            string tmpStr;
            string entPath = string.Format("IIS://{0}/w3svc", HostName);
            using (DirectoryEntry rootEntry = GetDirectoryEntry(entPath))
            foreach (DirectoryEntry child in rootEntry.Children)
            using (child)
            {
                if (child.SchemaClassName == "IIsWebServer")
                {
                    tmpStr = child.Name.ToString();
                    // Convert.ToInt32 throws if the name of a server node is not numeric.
                    siteIds.Add(Convert.ToInt32(tmpStr));
                }
            }
            // The IDs are sorted ascending so that one pass finds the first gap. For IDs 1, 2, 4,
            // newId goes from 1 to 3, 4 does not equal 3, and 3 is returned. For IDs 2, 3 the
            // result is 1, and with no sites it is also 1.
            siteIds.Sort();
            int newId = 1;
            foreach (int id in siteIds)
            {
                if (newId == id)
                {
                    newId++;
                }
            }
            return newId.ToString();
        }

        /// <summary>
        /// 获得指定主机上比现有最大编号大一的网站编号
        /// </summary>
        public static string GetNewWebSiteID(string hostName)
        {
            List<int> siteIds = new List<int>();
            // Builds the path from the hostName parameter rather than HostName, but still binds
            // with the stored credentials.
            string entPath = string.Format("IIS://{0}/w3svc", hostName);
            int newId = 1;
            using (DirectoryEntry rootEntry = GetDirectoryEntry(entPath))
            foreach (DirectoryEntry child in rootEntry.Children)
            using (child)
            {
                if (child.SchemaClassName == "IIsWebServer")
                {
                    int id = Convert.ToInt32(child.Name);
                    // Keeps the maximum plus one; for example, IDs 1, 2, 5 give 6.
                    if (id >= newId)
                    {
                        newId = id + 1;
                    }
                }
            }
            return newId.ToString();
        }

        /// <summary>
        /// 判断绑定是否未被占用
        /// </summary>
        /// <returns>未被占用返回true</returns>
        public static bool EnsureNewSiteEnavaible(string bindStr)
        {
            string entPath = string.Format("IIS://{0}/w3svc", HostName);
            DirectoryEntry rootEntry = GetDirectoryEntry(entPath);
            // The constructor never returns null, so binding or enumeration failures show up only
            // inside the try block below.
            if (rootEntry == null || rootEntry.Children == null)
            {
                return true;
            }
            using (rootEntry)
            try
            {
                foreach (DirectoryEntry child in rootEntry.Children)
                using (child)
                {
                    if (child.SchemaClassName == "IIsWebServer")
                    {
                        if (child.Properties["ServerBindings"].Value != null)
                        {
                            // The comparison is exact and case-sensitive against the whole
                            // binding; a site with several bindings yields an array's ToString and
                            // never matches here.
                            if (child.Properties["ServerBindings"].Value.ToString() == bindStr)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Any error during enumeration reports the binding as free, so callers go on and
                // create the site.
                return true;
            }
        }

        /// <summary>
        /// 判断指定IP和端口是否未被网站占用
        /// </summary>
        public static bool IsNewSite(string WebSiteIP, string WebSiteTCPPort)
        {
            // Builds the same IP:port: form as CreateNewWebSite_test; for example, "" and "80"
            // give ":80:".
            string bindString = string.Format("{0}:{1}:{2}", WebSiteIP, WebSiteTCPPort, "");
            return EnsureNewSiteEnavaible(bindString);
        }

        /// <summary>
        /// 获得本机IPv4地址，多个以分号分隔
        /// </summary>
        public static string GetPCIP()
        {
            // Returns "" when resolving the local host name fails or when the host has no IPv4
            // address.
            string ips = "";
            StringBuilder sb = new StringBuilder();
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress address in hostEntry.AddressList)
                {
                    // Only IPv4 addresses are kept; IPv6 entries are skipped.
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        sb.AppendFormat("{0};", address.ToString());
                    }
                }
            }
            catch
            {
                return ips;
            }
            string text = sb.ToString();
            // Removes the separator appended after each address; for example, addresses A and B
            // build "A;B;", and "A;B" is returned.
            if (text.Length >= 1)
            {
                if (text.Substring(text.Length - 1, 1) == ";")
                {
                    ips = text.Substring(0, text.Length - 1);
                }
            }
            return ips;
        }

        #endregion

        #region 门店餐饮服务网站

        /// <summary>
        /// 获得门店餐饮服务网站列表
        /// </summary>
        public static List<MILELOR.Food.Model.TransferModel.IISPropertieParam> GetWebList()
        {
            List<MILELOR.Food.Model.TransferModel.IISPropertieParam> list = new List<MILELOR.Food.Model.TransferModel.IISPropertieParam>();
            try
            {
                // Uses a fixed localhost path instead of HostName, but still binds with the stored
                // credentials.
                string entPath = "IIS://localhost/w3svc";
                using (DirectoryEntry rootEntry = GetDirectoryEntry(entPath))
                foreach (DirectoryEntry child in rootEntry.Children)
                using (child)
                {
                    if (child.SchemaClassName.Equals("IIsWebServer", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            // Indexing [0] throws when ServerComment has no value; the inner catch
                            // then skips that site instead of ending the scan. Only sites whose
                            // comment equals the fixed service name are listed.
                            if (child.Properties["ServerComment"][0].ToString() != "门店餐饮服务")
                            {
                                continue;
                            }
                            MILELOR.Food.Model.TransferModel.IISPropertieParam item = new MILELOR.Food.Model.TransferModel.IISPropertieParam();
                            item.WebSiteName = child.Properties["ServerComment"][0].ToString();
                            item.WebSitePath = GetWebPath(child);
                            item.ServerState = child.Properties["ServerState"].Value.ToString();
                            // Only the first binding is parsed. For example, ":8080:" splits into
                            // IP "" and port "8080"; a binding without a colon leaves IP and port
                            // unset.
                            string bindings = child.Properties["ServerBindings"][0].ToString();
                            if (!string.IsNullOrEmpty(bindings))
                            {
                                if (bindings.IndexOf(':') >= 0)
                                {
                                    item.WebSiteIP = bindings.Split(new char[] { ':' })[0];
                                    item.WebSiteTCPPort = bindings.Split(new char[] { ':' })[1];
                                }
                            }
                            list.Add(item);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
                return list;
            }
            return list;
        }

        /// <summary>
        /// 获得网站根目录的物理路径
        /// </summary>
        public static string GetWebPath(DirectoryEntry rootEntry)
        {
            // Searches the given site node's children for the virtual directory named root in any
            // letter case. Returns "" when there is none or its Path is null. Each child is
            // disposed here, but the passed entry is left for the caller to dispose.
            string path = "";
            foreach (DirectoryEntry child in rootEntry.Children)
            using (child)
            {
                if (child.SchemaClassName == "IIsWebVirtualDir" && child.Name.ToLower() == "root")
                {
                    if (child.Properties["Path"].Value != null)
                    {
                        path = child.Properties["Path"].Value.ToString();
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// 启动或停止指定名称的网站
        /// </summary>
        /// <param name="Name">网站名称</param>
        /// <param name="Find">true启动，false停止</param>
        /// <param name="msg">结果信息</param>
        public static bool IISwebSite(string Name, bool Find, out string msg)
        {
            try
            {
                // Every site whose comment equals Name is started or stopped, not just the first
                // one; found records whether any site matched.
                bool found = false;
                msg = string.Empty;
                string entPath = "IIS://localhost/w3svc";
                using (DirectoryEntry rootEntry = GetDirectoryEntry(entPath))
                foreach (DirectoryEntry child in rootEntry.Children)
                using (child)
                {
                    if (child.SchemaClassName.Equals("IIsWebServer", StringComparison.OrdinalIgnoreCase))
                    {
                        // A site with an empty ServerComment throws here, and the catch then
                        // reports the whole call as failed, even if earlier matches were already
                        // started or stopped.
                        if (child.Properties["ServerComment"][0].ToString() == Name)
                        {
                            found = true;
                            if (Find)
                            {
                                child.Invoke("Start", new object[0]);
                            }
                            else
                            {
                                child.Invoke("Stop", new object[0]);
                            }
                        }
                    }
                }
                if (found)
                {
                    if (Find)
                    {
                        msg = Name + "，服务启动成功！";
                        return true;
                    }
                    msg = Name + "，服务停止成功！";
                    return true;
                }
                msg = Name + "，没有找到此服务！";
                return false;
            }
            catch (Exception ex)
            {
                if (Find)
                {
                    msg = Name + ",服务启动失败" + ex.Message;
                }
                else
                {
                    msg = Name + ",服务停止失败" + ex.Message;
                }
                return false;
            }
        }

        /// <summary>
        /// 删除门店餐饮服务网站及其应用程序池
        /// </summary>
        public static bool DeleteWebList(ref string msg)
        {
            // Stays true when no site matches, so "nothing to delete" counts as success.
            bool result = true;
            Microsoft.Web.Administration.ServerManager serverManager = null;
            DirectoryEntry rootEntry = null;
            try
            {
                // Two views of the local server are used: ServerManager to remove the pool and the
                // site from the configuration, and the ADSI metabase to find matching sites and
                // delete any node that is left.
                serverManager = Microsoft.Web.Administration.ServerManager.OpenRemote("127.0.0.1");
                string entPath = "IIS://localhost/w3svc";
                rootEntry = GetDirectoryEntry(entPath);
                foreach (DirectoryEntry child in rootEntry.Children)
                using (child)
                {
                    if (child.SchemaClassName.Equals("IIsWebServer", StringComparison.OrdinalIgnoreCase))
                    {
                        if (child.Properties["ServerComment"][0].ToString() != "门店餐饮服务")
                        {
                            continue;
                        }
                        // The pool and the site are looked up by the fixed name itself, not by the
                        // matched node. After the first removal, later matching nodes find null
                        // here and only commit.
                        Microsoft.Web.Administration.ApplicationPool appPool = serverManager.ApplicationPools.FirstOrDefault(x => x.Name == "门店餐饮服务");
                        if (appPool != null)
                        {
                            serverManager.ApplicationPools.Remove(appPool);
                        }
                        Microsoft.Web.Administration.Site site = serverManager.Sites.FirstOrDefault(x => x.Name == "门店餐饮服务");
                        if (site != null)
                        {
                            serverManager.Sites.Remove(site);
                        }
                        // This commit runs once for each matching node, before the metabase
                        // existence check below.
                        serverManager.CommitChanges();
                        // The metabase node is deleted after the ServerManager commit only when
                        // that commit has not already removed it.
                        if (DirectoryEntry.Exists(child.Path))
                        {
                            child.DeleteTree();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                result = false;
            }
            finally
            {
                if (rootEntry != null) rootEntry.Dispose();
                if (serverManager != null) serverManager.Dispose();
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 新网站信息
        /// </summary>
        public struct NewWebSiteInfo
        {
            private string hostIP;
            private string portNum;
            private string descOfWebSite;
            private string commentOfWebSite;
            private string webPath;

            /// <summary>
            /// Holds the parts of a new site's binding, its comment and its path; the default
            /// struct value leaves every field null.
            /// </summary>
            public NewWebSiteInfo(string hostIP, string portNum, string descOfWebSite, string commentOfWebSite, string webPath)
            {
                this.hostIP = hostIP;
                this.portNum = portNum;
                this.descOfWebSite = descOfWebSite;
                this.commentOfWebSite = commentOfWebSite;
                this.webPath = webPath;
            }

            public string BindString
            {
                // descOfWebSite becomes the third binding part, the host header; for example, ("",
                // "80", "h") gives ":80:h".
                get { return string.Format("{0}:{1}:{2}", hostIP, portNum, descOfWebSite); }
            }

            public string CommentOfWebSite
            {
                get { return commentOfWebSite; }
            }

            public string WebPath
            {
                get { return webPath; }
            }
        }
    }
}
