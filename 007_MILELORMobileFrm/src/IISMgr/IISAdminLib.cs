using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.ServiceProcess;
using MILELOR.Utility;
using Instal = MILELOR.Food.Transfer.Instal;

namespace MILELOR.IISMgr
{
    /// <summary>
    /// IIS 站点管理：检查IIS、列出/创建/删除站点。创建与删除由 MILELOR.Food.Transfer.Instal.IISAdminLib 完成
    /// </summary>
    public class IISAdminLib
    {
        /// <summary>
        /// 是否安装了IIS（W3SVC服务）
        /// </summary>
        public bool checkIIS()
        {
            return SvrManager.ServiceIsExisted("W3SVC");
        }

        /// <summary>
        /// IIS（W3SVC服务）是否在运行
        /// </summary>
        public bool checkIISRun()
        {
            try
            {
                using (ServiceController sc = new ServiceController("W3SVC"))
                {
                    return sc.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAdminLib), ex);
                return false;
            }
        }

        /// <summary>
        /// 本机全部网站
        /// </summary>
        public static List<IISPropertieParam> GetWebList()
        {
            List<IISPropertieParam> list = new List<IISPropertieParam>();
            try
            {
                using (DirectoryEntry rootEntry = Instal.IISAdminLib.GetDirectoryEntry("IIS://localhost/w3svc"))
                foreach (DirectoryEntry child in rootEntry.Children)
                using (child)
                {
                    if (!child.SchemaClassName.Equals("IIsWebServer", StringComparison.OrdinalIgnoreCase))
                        continue;
                    try
                    {
                        IISPropertieParam item = new IISPropertieParam();
                        item.WebSiteName = child.Properties["ServerComment"][0].ToString();
                        item.WebSitePath = Instal.IISAdminLib.GetWebPath(child);
                        string bindings = child.Properties["ServerBindings"][0].ToString();
                        if (bindings.IndexOf(':') >= 0)
                        {
                            item.WebSiteIP = bindings.Split(':')[0];
                            item.WebSiteTCPPort = bindings.Split(':')[1];
                        }
                        list.Add(item);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAdminLib), ex);
            }
            return list;
        }

        public static bool IsExistWebsite(string websiteName)
        {
            int port = 0;
            return IsExistWebsite(websiteName, ref port);
        }

        /// <summary>
        /// 站点是否存在；存在时 port 为其端口
        /// </summary>
        public static bool IsExistWebsite(string websiteName, ref int port)
        {
            foreach (IISPropertieParam item in GetWebList())
            {
                if (item.WebSiteName == websiteName)
                {
                    port = Tl.ToInt(item.WebSiteTCPPort);
                    return true;
                }
            }
            return false;
        }

        public static SiteReturnResult CreateNewWebSite(IISPropertieParam param)
        {
            MILELOR.Food.Model.SaveReturnResult ret = Instal.IISAdminLib.CreateNewWebSite_test(new MILELOR.Food.Model.TransferModel.IISPropertieParam()
            {
                WebSiteName = param.WebSiteName,
                WebSitePath = param.WebSitePath,
                WebSiteIP = param.WebSiteIP,
                WebSiteTCPPort = param.WebSiteTCPPort,
                WebSiteDefaultDoc = param.WebSiteDefaultDoc
            });
            return new SiteReturnResult() { boolReturn = ret.boolReturn, intReturn = ret.intReturn, message = ret.message };
        }

        public static SiteReturnResult DeleteWebSiteByName(string siteName)
        {
            SiteReturnResult result = new SiteReturnResult();
            if (!IsExistWebsite(siteName))
            {
                result.message = "站点[" + siteName + "]不存在";
                return result;
            }
            try
            {
                Instal.IISAdminLib.DeleteWebSiteByName(siteName);
                result.boolReturn = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(IISAdminLib), ex);
                result.message = ex.Message;
            }
            return result;
        }
    }
}
