using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using MILELOR.Utility;
namespace MILELOR.Food.Transfer.Instal
{
    public class IISAppPools
    {
        /// <summary>
        /// 返回指定.ini配置文件中的网站名称 
        /// </summary>
        /// <param name="section">INI文件中要操作的节点名</param>
        /// <param name="key">INI文件节点中要操作的键</param>
        /// <param name="def">默认的返回值</param>
        /// <param name="retVal">获取数值加载范围</param>
        /// <param name="size">获取数值字符串个数</param>
        /// <param name="filePath">INI配置文件路径</param>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #region 获得、新增、删除应用程序池

        /// <summary>
        /// 获得应用程序池名字列表
        /// </summary>
        /// <returns>获得应用程序池名字列表</returns>
        public static List<string> GetAppPoolNameList()
        {
            //定义一个列表泛型类
            List<string> appPoolList = new List<string>();
            //提供了 ActiveDirectory 树内对象的 "绑定" 功能
            using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
            {
                // Each child is disposed after its name is read, and names are returned in
                // enumeration order.
                foreach (DirectoryEntry child in appPool.Children)
                {
                    using (child)
                    {
                        appPoolList.Add(child.Name);
                    }
                }
            }
            return appPoolList;
        }

        /// <summary>
        /// 判断应用程序池名是否存在
        /// </summary>
        /// <param name="AppPoolName">应用程序池名</param>
        /// <returns>存在返回true，否则false</returns>
        public static bool IsAppPoolName(string AppPoolName)
        {
            bool result = false;
            //提供了 ActiveDirectory 树内对象的 "绑定" 功能
            using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
            {
                foreach (DirectoryEntry child in appPool.Children)
                {
                    using (child)
                    {
                        // String.Equals compares ordinally and with case, so a pool whose name
                        // differs only in letter case is not found.
                        if (child.Name.Equals(AppPoolName))
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除应用程序池
        /// </summary>
        /// <param name="AppPoolName">应用程序池名</param>
        /// <returns>存在返回true，否则false</returns>
        public static bool DeleteAppPool(string AppPoolName)
        {
            bool result = false;
            using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
            {
                foreach (DirectoryEntry child in appPool.Children)
                {
                    using (child)
                    {
                        // A missing name returns false, and so does a DeleteTree failure, which is
                        // swallowed.
                        if (child.Name.Equals(AppPoolName))
                        {
                            try
                            {
                                child.DeleteTree();
                                result = true;
                                break;
                            }
                            catch
                            {
                                result = false;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 新增应用程序池
        /// </summary>
        /// <param name="AppPoolName">应用程序池名</param>
        /// <returns>成功返回true，否则false</returns>
        public static bool AddAppPool(string AppPoolName)
        {
            bool Flag = false;
            try
            {
                // An existing name returns false, the same result as a failure.
                if (IsAppPoolName(AppPoolName))
                {
                    return Flag;
                }
                using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
                using (DirectoryEntry child = appPool.Children.Add(AppPoolName, "IIsApplicationPool"))
                {
                    child.CommitChanges();
                    child.Close();
                    child.Dispose();
                    appPool.Close();
                    appPool.Dispose();
                    Flag = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAppPools), ex);
            }
            return Flag;
        }

        /// <summary>
        /// 修改应用程序池的运行环境
        /// </summary>
        /// <param name="AppPoolName">应用程序池名</param>
        /// <returns>成功返回true，否则false</returns>
        public static bool ModifyAppPool(string AppPoolName)
        {
            bool Flag = false;
            DirectoryEntry entIIs = null;
            Microsoft.Web.Administration.ServerManager serverManager = null;

            try
            {
                // The pool has to exist already, so AddAppPool runs before this in the creation
                // path.
                if (!IsAppPoolName(AppPoolName))
                {
                    return Flag;
                }

                entIIs = new DirectoryEntry("IIS://localhost/W3SVC/INFO");

                // MajorIISVersionNumber from the INFO node decides whether pool settings are
                // changed; on version 6 or lower, the commit below has nothing to save.
                int IIS6 = int.Parse(entIIs.Properties["MajorIISVersionNumber"].Value.ToString());

                serverManager = new Microsoft.Web.Administration.ServerManager();//.NET 4.0必须的

                if (IIS6 > 6)
                {

                    string aspVer = GetINIKeyValue(AppDomain.CurrentDomain.BaseDirectory + "WebInstal.ini", "Framework", "aspnet_regiis_current");

                    aspVer = string.IsNullOrEmpty(aspVer) ? "3.5" : aspVer;
                    aspVer = aspVer == "3.5" ? "2.0" : aspVer;

                    aspVer = "v" + aspVer;

                    // Fixed settings: .NET runtime v4.0, the Integrated pipeline, and 32-bit
                    // applications allowed on 64-bit Windows.
                    serverManager.ApplicationPools[AppPoolName].ManagedRuntimeVersion = "v4.0";
                    serverManager.ApplicationPools[AppPoolName].ManagedPipelineMode = Microsoft.Web.Administration.ManagedPipelineMode.Integrated;
                    serverManager.ApplicationPools[AppPoolName].Enable32BitAppOnWin64 = true;
                }

                serverManager.CommitChanges();
                serverManager.Dispose();

                entIIs.Close();
                entIIs.Dispose();
                Flag = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAppPools), ex);
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
                if (entIIs != null) entIIs.Dispose();
            }
            return Flag;
        }

        #endregion

        #region 启动、停止、回收应用程序池

        /// <summary>
        /// 启动应用程序池
        /// </summary>
        /// <param name="AppPoolName">应用程序池名</param>
        /// <returns>成功返回true，否则false</returns>
        public static bool StartAppPool(string AppPoolName)
        {
            bool Flag = false;
            try
            {
                using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
                using (DirectoryEntry child = appPool.Children.Find(AppPoolName, "IIsApplicationPool"))
                {
                    // Start, Stop and Recycle are ADSI methods invoked on the pool node itself,
                    // with no arguments.
                    child.Invoke("Start", null); //启动应用程序池
                    appPool.CommitChanges();
                    Flag = true;
                    appPool.Close();
                    appPool.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAppPools), ex);
            }
            return Flag;
        }

        /// <summary>
        /// 停止应用程序池
        /// </summary>
        /// <param name="AppPoolName">应用程序池名</param>
        /// <returns>成功返回true，否则false</returns>
        public static bool StopAppPool(string AppPoolName)
        {
            bool Flag = false;
            try
            {
                using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
                using (DirectoryEntry child = appPool.Children.Find(AppPoolName, "IIsApplicationPool"))
                {
                    child.Invoke("Stop", null); //停止应用程序池
                    appPool.CommitChanges();
                    Flag = true;
                    appPool.Close();
                    appPool.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAppPools), ex);
            }
            return Flag;
        }

        /// <summary>
        /// 回收应用程序池
        /// </summary>
        /// <param name="AppPoolName">程序池名</param>
        /// <returns>成功返回true，否则false</returns>
        public static bool RecycleAppPool(string AppPoolName)
        {
            bool Flag = false;
            try
            {
                using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
                using (DirectoryEntry child = appPool.Children.Find(AppPoolName, "IIsApplicationPool"))
                {
                    // Recycle restarts the pool's worker processes without stopping the pool.
                    child.Invoke("Recycle", null); //回收应用程序池
                    appPool.CommitChanges();
                    Flag = true;
                    appPool.Close();
                    appPool.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAppPools), ex);
            }
            return Flag;
        }

        #endregion

        #region 修改应用程序池配置

        /// <summary>
        /// 修改应用程序池配置
        /// </summary>
        /// <param name="AppPoolName">程序池名</param>
        /// <returns>成功返回true，否则false</returns>
        public static bool ModifyAppPoolConfig(string AppPoolName)
        {
            bool Flag = false;
            try
            {
                using (DirectoryEntry appPool = new DirectoryEntry("IIS://localhost/W3SVC/AppPools"))
                {
                    foreach (DirectoryEntry child in appPool.Children)
                    {
                        using (child)
                        {
                            // Only checks that a pool with this name exists and changes nothing;
                            // unlike IsAppPoolName, it compares with == and logs errors instead of
                            // throwing them.
                            if (child.Name == AppPoolName)
                            {
                                Flag = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAppPools), ex);
            }
            return Flag;
        }

        /// <summary>
        /// 获取.ini配置文件中的网站名称
        /// </summary>
        /// <param name="INIFile">INI配置文件</param>
        /// <param name="Section">INI文件中要操作的节点名</param>
        /// <param name="KeyName">INI文件节点中要操作的键</param>
        /// <returns>返回指定.ini配置文件中的网站名称</returns>
        public static string GetINIKeyValue(string INIFile, string Section, string KeyName, int? capacity = 255)
        {
            string str = "";
            try
            {

                // An empty argument raises an exception, which the catch below passes back to the
                // caller.
                if (string.IsNullOrEmpty(INIFile))
                {
                    throw new Exception("在执行方法GetINIKeyValue时发生错误：参数INIFile 不能为空!");
                }

                if (string.IsNullOrEmpty(Section))
                {
                    throw new Exception("在执行方法GetINIKeyValue时发生错误：参数Section 不能为空!");
                }

                if (string.IsNullOrEmpty(KeyName))
                {
                    throw new Exception("在执行方法GetINIKeyValue时发生错误：参数KeyName 不能为空!");
                }

                // A null, zero or negative capacity falls back to 255; for example, a capacity of
                // -1 gives a 255-character buffer, and longer values are cut off by the API.
                int CAPACITY = (capacity == null || capacity <= 0) ? 255 : Convert.ToInt32(capacity);
                StringBuilder temp = new StringBuilder(CAPACITY);
                // A missing file, section or key returns the empty default, so "" means either not
                // found or an empty value.
                int i = GetPrivateProfileString(Section, KeyName, "", temp, CAPACITY, INIFile);
                str = temp.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return str;
        }

        #endregion
    }
}
