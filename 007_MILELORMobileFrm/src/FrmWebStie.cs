/*
 * Sets up the mobile-side web service for a chosen database. CreateWebStie checks that IIS and,
 * when required, a local SQL Server service exist. It then sorts the database name by prefix into
 * a type label plus site folder and configuration names, tests the connection, and compares the
 * backend version with the minimum held in the upgrade info. CreateWebsite then hashes
 * BWService.zip and either only rewrites configuration or hands off to CreateSite, which unpacks
 * the archive, creates the IIS site when needed and stores the hash for the next run. GetSiteDB
 * runs the same classification and version check over the site rows BizSiteService returns, and
 * the prefix table appears in both SSType and GetIISName.
 */
using MILELOR.IISMgr;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// The class has no fields. Every method works from its parameters and from files under
    /// Tl.GetBaseDirectory, so any instance will do. CreateWebsite expects the type label that
    /// CreateWebStie hands back through its out parameter.
    /// </summary>
    public class FrmWebStie
    {
        /// <summary>
        /// 验证必填项
        /// </summary>
        /// <param name="chkSQL">数据库是自己写的填写参数 true</param>
        /// <param name="txtServiceName"></param>
        /// <param name="txtSvrIp"></param>
        /// <param name="cmbSerTable"></param>
        /// <param name="txtSvrUser"></param>
        /// <param name="txtSvrPwd"></param>
        /// <param name="txtTableShort"></param>
        /// <param name="IISFinalName"></param>
        /// <param name="ConfigNameType"></param>
        /// <returns></returns>
        public bool CreateWebStie(bool chkSQL, UpgradeInfo upgradeInfo, string connetionStr, string txtServiceName, string txtSvrIp, string cmbSerTable, string txtSvrUser, string txtSvrPwd, ref string IISFinalName, ref string ConfigNameType, ref string txtTableShort, out string type)
        {
            // type is assigned first so that every return path, the catch included, leaves the out
            // value set. It stays empty unless SSType recognises the database name.
            type = string.Empty;
            try
            {
                // SSType sets isV6, and FrmConfig.Exec receives it when testing the connection.
                bool isV6 = false;

                // "W3SVC" is the Windows service name of the IIS web publishing service. Without
                // it no site can be created, so the method stops before touching folders or the
                // database.
                if (!SvrManager.ServiceIsExisted("W3SVC"))
                {
                    UtilityMessage.SendMsg(false, "服务器没有安装IIS服务，会导致\"V10服务\"，\"V6服务\"等服务无法安装,请先安装好IIS服务再配置服务。");
                    return false;
                }

                // Sets access on the Windows temp folder for the Everyone group. This runs on
                // every call that gets past the IIS check, even when later checks fail.
                FileHandler.SetFolderAccess(@"C:\Windows\temp", "Everyone");

                // When chkSQL is true the database is reached through the parameters the user
                // typed, so the local SQL Server service check is skipped. Otherwise a machine
                // without the service ends the method with false.
                if (!chkSQL)
                {
                    if (FrmConfig.ExistSqlServerService())
                    {

                    }
                    else//不存在SQLServer服务
                    {
                        UtilityMessage.SendMsg(false, "本电脑还未安装SQL SERVER 2008软件");
                        {
                            return false;
                        }
                    }
                }

                //确定是创建哪种数据库
                bool ssResult = SSType(cmbSerTable.Trim().ToLower(), out type, out isV6, ref  txtTableShort, ref IISFinalName, ref ConfigNameType);
                // The name is trimmed and lower-cased beforehand because the prefix tests in
                // SSType are case-sensitive lower-case substrings. For "BW9KSYV10_Demo " this
                // yields type "V10", IISFinalName and ConfigNameType "BWV10Service", and
                // txtTableShort "_demo". A name matching no prefix ends the method here.
                if (!ssResult)
                {
                    UtilityMessage.SendMsg(false, "现支持版本: V6商业,Z7系列，V10商业、专卖、智云，请选择正确的数据库进行操作");
                    return false;
                }

                #region  检测数据库连接

                string err = string.Empty;
                // The connection test uses server, database, user and password. Its error text
                // goes straight to the user and stops the setup.
                if (!FrmConfig.Exec(isV6, txtSvrIp, cmbSerTable, txtSvrUser, txtSvrPwd, out err))
                {
                    UtilityMessage.SendMsg(false, err);
                    return false;
                }

                bool getInfo;
                if (string.IsNullOrWhiteSpace(IISFinalName) || string.IsNullOrWhiteSpace(ConfigNameType))
                {
                    getInfo = GetIISName(cmbSerTable, ref IISFinalName, ref ConfigNameType);
                    if (string.IsNullOrWhiteSpace(IISFinalName))
                    {
                        UtilityMessage.SendMsg(false, "请在[账套配置]输入数据库名称");
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(ConfigNameType))
                    {
                        UtilityMessage.SendMsg(false, "请在[账套配置]输入数据库名称");
                        return false;
                    }
                }

                // The site name is checked only after the connection test, so a blank name is
                // reported only once the database is reachable.
                if (string.IsNullOrWhiteSpace(txtServiceName))
                {
                    UtilityMessage.SendMsg(false, "请在[站点配置]输入IIS站点名称");
                    return false;
                }

                #endregion

                #region 获取匹配版本信息
                string notMatReason = string.Empty;
                // The second SSType overload compares the backend version with the minimum in the
                // upgrade info. notMatReason carries its explanation when the check fails.
                bool chkVer = SSType(type, upgradeInfo, connetionStr, out notMatReason);
                if (!chkVer)
                {
                    UtilityMessage.SendMsg(false, notMatReason);
                    // Only the below-minimum message that GetDBVer builds with the phrase
                    // 安卓服务端最低匹配 lets the user override the check. The prompt defaults to Cancel
                    // (Button2), and only OK turns the failed check into true. Missing upgrade
                    // info, a blank connection string or an unsupported type still return false
                    // after the message.
                    if (notMatReason.Contains("安卓服务端最低匹配"))
                    {
                        if (MessageBox.Show("注意：【易达安卓服务端】检测出后台版本低于要安装的服务端版本，继续升级服务端 app会有 部分提交的数据不准确" + Environment.NewLine + "点击 【确认】 继续保存，【取消】 退出保存", "版本匹配提示" + Environment.NewLine, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Any exception, from the service, folder, classification or database calls, is
                // shown to the user and turned into false, so callers never see it thrown.
                UtilityMessage.SendMsg(false, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 创建或更新Web站点
        /// </summary>
        /// <returns></returns>
        public Result CreateWebsite(string bwService, string iisAddrName, string configNameType, string type, UpgradeInfo upgradeInfo, string utbPublishPort, string txtPublishIp, string vartype, string txtSvrIp, string cmbSerTable, string txtSvrUser, string txtSvrPwd, string txtSoftId, string txtLgPwd, string txtGuangGaoURL, string txtPubWXIp, string utbPubWXPort, ref string txtFinalNameAddr)
        {
            // posMd5 is the hash of the archive now present. oldMd5 is the hash last stored beside
            // the archive, and iisMd5 is the one stored inside the application folder. CreateSite
            // writes the latter two after configuration succeeds.
            string posMd5 = "", iisMd5 = "", oldMd5 = "";
            Result result = new Result();

            try
            {
                UtilityMessage.SendMsg(true, "===正在配置站点信息===");

                posMd5 = FileHandler.GetFileMD5(Path.Combine(Tl.GetBaseDirectory, "BWService.zip"));

                // The stored hash text is trimmed so that a trailing newline in the file does not
                // break the equality test below.
                oldMd5 = FileHandler.OpenText(Path.Combine(Tl.GetBaseDirectory, "BWService.MD5")).Trim().TrimEnd('\n').TrimEnd('\r');
                iisMd5 = FileHandler.OpenText(Path.Combine(Tl.GetBaseDirectory, iisAddrName, "BWService.MD5")).Trim().TrimEnd('\n').TrimEnd('\r');

                // The labels here are the eight SSType can produce plus "ERP". Any other value
                // only posts a message and returns the freshly constructed Result.
                switch (type)
                {
                    case "V10":
                    case "连锁专卖":
                    case "智云新零售":
                    case "服装专卖":
                    case "V6":
                    case "SOLNERIA":
                    case "V6YY":
                    case "ERP":
                    case "智鼎商管":
                        // This is the fast path, taken only when all four conditions hold: the
                        // archive hash equals both stored hashes, isCreateWebsite returns false
                        // for this site name and port, and the SQLScript folder already exists in
                        // the application folder. Then nothing is unpacked and only the
                        // configuration is rewritten. A replaced BWService.zip, whose new hash
                        // differs from oldMd5, sends the call to CreateSite for a full unpack.
                        if (posMd5 == oldMd5 && posMd5 == iisMd5 && !FrmConfig.isCreateWebsite(bwService, utbPublishPort) && Directory.Exists(Path.Combine(Tl.GetBaseDirectory, iisAddrName, "SQLScript")))
                        {
                            // SetAllConfigNew also receives txtGuangGaoURL, txtPubWXIp,
                            // utbPubWXPort and vartype, which SetAllConfig does not take.
                            result = new FrmConfig().SetAllConfigNew(bwService, iisAddrName, configNameType, txtSvrIp, cmbSerTable, txtSvrUser, txtSvrPwd, txtSoftId, txtLgPwd, txtGuangGaoURL, txtPubWXIp, utbPubWXPort.ToStringEx(), vartype);
                            if (!result.bResult)
                            {
                                UtilityMessage.SendMsg(false, "配置" + type + "服务出错，错误信息为：" + result.errMsg);
                            }

                            result = new FrmConfig().SetAllConfig(bwService, iisAddrName, configNameType, txtSvrIp, cmbSerTable, txtSvrUser, txtSvrPwd, txtSoftId, txtLgPwd);
                            if (!result.bResult)
                            {
                                UtilityMessage.SendMsg(false, "配置" + type + "服务出错，错误信息为：" + result.errMsg);
                            }
                        }
                        else
                        {
                            UtilityMessage.SendMsg(true, "正在创建" + type + "服务...");
                            result = CreateSite(posMd5, bwService, iisAddrName, configNameType, upgradeInfo, utbPublishPort, txtPublishIp, vartype, txtSvrIp, cmbSerTable, txtSvrUser, txtSvrPwd, txtSoftId, txtLgPwd, txtGuangGaoURL, txtPubWXIp, utbPubWXPort, ref txtFinalNameAddr);
                            if (!result.bResult)
                            {
                                UtilityMessage.SendMsg(false, "正在创建的" + type + "服务出错，错误信息为：" + result.errMsg);
                            }
                            else
                            {
                                // The reported address is Test.ashx on the publish IP and port,
                                // the same page CreateSite lists among the site's default
                                // documents.
                                UtilityMessage.SendMsg(true, "创建" + type + "服务成功，地址：" + string.Format("http://{0}:{1}/Test.ashx", txtPublishIp, utbPublishPort));
                            }
                        }
                        break;
                    default:
                        UtilityMessage.SendMsg(true, "暂时不支持此" + type + "版本，请从新选择创建的版本V6、V10或专卖");
                        break;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // SqlException must be caught before the general Exception handler, or the general
                // one would take it. Both handlers mark the result failed, log the full exception
                // text and show it to the user.
                result.bResult = false;
                Log.WriteDebug(typeof(FrmWebStie), "数据库出错 : " + ex);
                UtilityMessage.SendMsg(false, "数据库出错:" + ex);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                Log.WriteDebug(typeof(FrmWebStie), "CreateWebsite : " + ex);
                UtilityMessage.SendMsg(false, "创建IIS站点出错:" + ex);
            }
            finally
            {
                // Completion is announced only on success, because failure paths have already
                // posted their own message.
                if (result.bResult)
                    UtilityMessage.SendMsg(true, "===站点信息配置完成===");
            }
            return result;
        }

        /// <summary>
        /// 创建POS WEB站点
        /// </summary>
        /// <param name="posMd5">文件摘要算法</param>
        /// <param name="websiteName">WEB站点名</param>
        /// <param name="iisAddrName">后台应用程序的名称</param>
        /// <param name="configNameType">配置文件节点名称类别</param>
        /// <param name="utbPublishPort">端口号</param>
        /// <param name="txtSvrIp">sql地址</param>
        /// <param name="cmbSerTable">数据库名称</param>
        /// <param name="txtSvrUser"></param>
        /// <param name="txtSvrPwd"></param>
        /// <param name="txtSoftId"></param>
        /// <param name="txtLgPwd"></param>
        /// <returns></returns>
        private Result CreateSite(string posMd5, string websiteName, string iisAddrName, string configNameType, UpgradeInfo upgradeInfo, string utbPublishPort, string txtPublishIp, string vartype, string txtSvrIp, string cmbSerTable, string txtSvrUser, string txtSvrPwd, string txtSoftId, string txtLgPwd, string txtGuangGaoURL, string txtPubWXIp, string utbPubWXPort, ref string txtFinalNameAddr)
        {
            Result result = new Result();

            string res = string.Empty;

            Exception exception;
            DirectoryInfo dir;
            try
            {

                // Without the archive nothing can be unpacked, so the method fails before deleting
                // any folder.
                if (!File.Exists(Path.Combine(Tl.GetBaseDirectory, "BWService.zip")))
                {
                    result.errMsg = "缺少[BWService.zip]必要系统资源文件!";
                    result.bResult = false;
                    return result;
                }

                // Removes, recursively, any SQLScript folder left by an earlier unpack, so that
                // after extraction it holds only the scripts in the current archive. CreateWebsite
                // treats the presence of this folder as one condition of its fast path.
                if (Directory.Exists(Path.Combine(Tl.GetBaseDirectory, iisAddrName, "SQLScript")))
                {
                    dir = new DirectoryInfo(Path.Combine(Tl.GetBaseDirectory, iisAddrName, "SQLScript"));
                    dir.Delete(true);
                }

                // The archive is unpacked into a folder named iisAddrName under the base
                // directory. That folder becomes the physical path of the IIS site below.
                if (ZipClass.UnZipOne(Path.Combine(Tl.GetBaseDirectory, "BWService.zip"), Path.Combine(Tl.GetBaseDirectory, iisAddrName)))
                {
                    // txtFinalNameAddr changes only when unpacking succeeds. On the earlier
                    // failure returns the caller's value is left as it was.
                    txtFinalNameAddr = Path.Combine(Tl.GetBaseDirectory, iisAddrName);//明确应用程序路径
                    //写更新配置文件
                    if (upgradeInfo != null)
                    {
                        // A failure to write upgradeConfig.xml is kept in exception and does not
                        // stop site creation.
                        try
                        {
                            Xml.SaveConfig<UpgradeInfo>(upgradeInfo, txtFinalNameAddr, "upgradeConfig.xml");
                        }
                        catch (Exception ex)
                        {
                            exception = ex;
                        }
                    }

                    string errMsg = string.Empty;

                    // The app pools are checked and the IIS site created only when isCreateWebsite
                    // reports this name and port as needing a site. Otherwise the existing site is
                    // kept and only its folder contents and configuration are refreshed.
                    if (FrmConfig.isCreateWebsite(websiteName, utbPublishPort))
                    {
                        UtilityMessage.SendMsg(true, "判断站点是否存在.net V4.0服务...");
                        // If either of the two ASP.NET 4.0 app pools is absent, ASP.NET is
                        // registered. A registration failure ends the method with the text
                        // AspNetReg returned.
                        if (!IISAppPools.IsAppPoolName("ASP.NET v4.0 Classic") || !IISAppPools.IsAppPoolName("ASP.NET v4.0"))
                        {
                            UtilityMessage.SendMsg(true, "注册.net V4.0服务...");
                            string re = String.Empty;
                            if (!FrmConfig.AspNetReg(out re))
                            {
                                result.errMsg = re;
                                result.bResult = false;
                                return result;
                            }
                            UtilityMessage.SendMsg(true, "注册.net V4.0服务成功...");
                        }


                        Log.WriteDebug(typeof(FrmWebStie), "CreatePOSWebsite  创建站点 ");

                        // The new site serves the unpacked folder on the publish IP and port,
                        // targets .NET v4.0, and lists index.ashx and Test.ashx as default
                        // documents.
                        SiteReturnResult siteResult = IISAdminLib.CreateNewWebSite(new IISPropertieParam()
                        {
                            WebSiteDefaultDoc = "index.ashx,Test.ashx",
                            WebSiteVer = "v4.0",
                            WebSiteIP = txtPublishIp,
                            WebSiteName = websiteName,
                            WebSitePath = Path.Combine(Tl.GetBaseDirectory, iisAddrName),
                            WebSiteTCPPort = utbPublishPort.ToStringEx()
                        });

                        Log.WriteDebug(typeof(FrmWebStie), "CreatePOSWebsite  创建站点完成 ：" + siteResult.boolReturn);

                        // A failed site creation returns IIS's message and skips configuration, so
                        // no hash is stored and the next call unpacks again.
                        if (!siteResult.boolReturn)
                        {
                            result.bResult = false;
                            result.errMsg = siteResult.message;
                            return result;
                        }
                    }

                    // After each configuration step that succeeds, the archive hash is written
                    // both beside the archive and into the application folder. CreateWebsite
                    // compares exactly these two files, so matching hashes let a later call skip
                    // unpacking.
                    result = new FrmConfig().SetAllConfigNew(websiteName, iisAddrName, configNameType, txtSvrIp, cmbSerTable, txtSvrUser, txtSvrPwd, txtSoftId, txtLgPwd, txtGuangGaoURL, txtPubWXIp, utbPubWXPort.ToStringEx(),vartype);
                    if (result.bResult)
                    {
                        FileHandler.SaveMd5(Path.Combine(Tl.GetBaseDirectory, "BWService.MD5"), posMd5);
                        FileHandler.SaveMd5(Path.Combine(Tl.GetBaseDirectory, iisAddrName, "BWService.MD5"), posMd5);
                    }

                    result = new FrmConfig().SetAllConfig(websiteName, iisAddrName, configNameType, txtSvrIp, cmbSerTable, txtSvrUser, txtSvrPwd, txtSoftId, txtLgPwd);
                    if (result.bResult)
                    {
                        FileHandler.SaveMd5(Path.Combine(Tl.GetBaseDirectory, "BWService.MD5"), posMd5);
                        FileHandler.SaveMd5(Path.Combine(Tl.GetBaseDirectory, iisAddrName, "BWService.MD5"), posMd5);
                    }

                }
                else
                {
                    result.errMsg = "[BWService.zip]文件解压失败！";
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from deleting, unpacking, IIS or configuration calls become a failed
                // result carrying the exception message, and the full exception is logged.
                exception = ex;

                result.bResult = false;

                result.errMsg = exception.Message;

                Log.WriteLog(typeof(FrmWebStie), "CreatePOSWebsite  CreateSite ");
                Log.WriteLog(typeof(FrmWebStie), exception);

            }
            return result;
        }


        /// <summary>
        /// 获取数据库类型
        /// </summary>
        /// <param name="serTable">服务器端数据库名称</param>
        /// <returns></returns>
        public bool SSType(string serTable, out string type, out bool isV6, ref string txtTableShort, ref string IISFinalName, ref string ConfigNameType)
        {
            // The first matching prefix wins, and each prefix is tested as a substring anywhere in
            // the name, not only at its start. A recognised family sets the type label and gives
            // the site folder and configuration node the same name. isV6 becomes true only for the
            // SOLNERIA, V6YY and V6 families. Unmatched names clear both names, return false,
            // leave type empty and leave txtTableShort untouched.
            bool resultBool = true;//是否获取到后台数据库类型
            type = string.Empty;
            isV6 = false;
            if (serTable.IndexOf("bw9ksyv10_") > -1)//V10商业版
            {
                type = "V10";
                IISFinalName = "BWV10Service";
                ConfigNameType = "BWV10Service";
                // txtTableShort keeps everything from the first underscore on, the underscore
                // included, so "bw9ksyv10_demo" becomes "_demo".
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bw9kfzpro_") > -1)//V10服装专卖版
            {
                type = "SOLNERIA";
                isV6 = true;
                IISFinalName = "BWV6FZService";
                ConfigNameType = "BWV6FZService";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bw9kyypro_") > -1)//V10医药版
            {
                type = "V6YY";
                isV6 = true;
                IISFinalName = "BWV6YYService";
                ConfigNameType = "BWV6YYService";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bw9kbzpro_") > -1
                || serTable.IndexOf("bwsyv7_") > -1 || serTable.IndexOf("bwsyv9_") > -1
                || serTable.IndexOf("bwhbz7_") > -1 || serTable.IndexOf("bwhzpz7_") > -1
                || serTable.IndexOf("bwlyz7_") > -1 || serTable.IndexOf("bwmyz7_") > -1
                || serTable.IndexOf("bwnzz7_") > -1 || serTable.IndexOf("bwpetz7_") > -1)//Z7（双向同步的数据库也属于v6）
            { //Z7版本
                // Nine prefixes share this branch and map to the "V6" label and the BWV6Service
                // names.
                type = "V6";
                isV6 = true;
                IISFinalName = "BWV6Service";
                ConfigNameType = "BWV6Service";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwshop_") > -1
                || serTable.IndexOf("bwshopsy_") > -1 || serTable.IndexOf("bwyunsy_") > -1
                || serTable.IndexOf("bwshopzy_") > -1 || serTable.IndexOf("bwshopgs_") > -1
                || serTable.IndexOf("bwyungs_") > -1)//连锁专卖系列
            {
                // "bwshop_" needs the underscore right after "bwshop", so names such as
                // "bwshopfz_x" or "bwshopmall_x" skip this branch and reach their own branches
                // below.
                type = "连锁专卖";
                IISFinalName = "BWZMService";
                ConfigNameType = "BWZMService";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwposwit_") > -1 || serTable.IndexOf("bwyunposwit_") > -1)//智云零售系列
            {
                type = "智云新零售";
                IISFinalName = "BWZYService";
                ConfigNameType = "BWZYService";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwshopfz_") > -1
                || serTable.IndexOf("bwshopmy_") > -1
                || serTable.IndexOf("bwyunfz_") > -1
                || serTable.IndexOf("bwyunmy_") > -1
                )//服装专卖智商版
            {
                type = "服装专卖";
                IISFinalName = "BWFZZMService";
                ConfigNameType = "BWFZZMService";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwshopmall_") > -1)
            {
                type = "智鼎商管";
                IISFinalName = "BWZDmobService";
                ConfigNameType = "BWZDmobService";
                txtTableShort = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else
            {
                IISFinalName = string.Empty;
                ConfigNameType = string.Empty;
                resultBool = false;
            }
            return resultBool;
        }

        public bool SSType(string type, UpgradeInfo upgradeInfo, string connetionStr, out string err)
        {
            bool resultBool = true;//是否获取到后台数据库类型
            // err starts as the missing-version message, which is what the caller sees when
            // upgrade info cannot be obtained at all.
            err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";

            //先判断
            if (upgradeInfo == null || string.IsNullOrWhiteSpace(upgradeInfo.pb_version_zy_num))
            {
                // When no upgrade info is passed, or it lacks pb_version_zy_num, the copy in
                // upgradeConfig.xml under the base directory is cleaned and reloaded. If that file
                // is absent, the passed value is kept, even if it is null.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "upgradeConfig.xml")))
                {
                    BLUitils.CleanUpgradeInfoCfg();

                    upgradeInfo = BLUitils.GetUpgradeInfoCfg();
                }
            }

            if (upgradeInfo == null)
            {
                return false;
            }

            // GetUpgradeInfoXml derives the object whose per-family minimum version fields
            // GetDBVer reads.
            MILELOR.Mobile.Model.UpgradeInfo ui = new MILELOR.Mobile.BLL.BLUitils().GetUpgradeInfoXml(upgradeInfo);

            // Without a connection string the backend version cannot be read, so the check fails
            // with its own message.
            if (string.IsNullOrWhiteSpace(connetionStr))
            {
                err = "未获取到安卓服务端数据库连接信息，请确认是否选择了对应的数据库";
                return false;
            }

            resultBool = GetDBVer(type, ui, connetionStr, out err);

            return resultBool;

        }

        public bool GetDBVer(string type, UpgradeInfo upgradeInfo1, string connetionStr, out string err)
        {
            bool result = true;
            // err is preset and left unchanged on success. Callers read it only when false comes
            // back.
            err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";

            string DBName = string.Empty;
            string errTemp = string.Empty;
            // Each case picks its family's minimum version field and passes it to
            // FrmConfig.GetDBVer with connetionStr. A return of "1" means the backend is below
            // that minimum, and errTemp is quoted as the current backend version. A blank minimum
            // fails with the download prompt. CreateWebStie matches the phrase 安卓服务端最低匹配 in these
            // messages and GetSiteDB matches 低于升级后最低匹配版本, so rewording them changes how those
            // methods react.
            switch (type)
            {
                case "V10":
                    string checkV10 = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_v10sy_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_v10sy_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkV10 == "1")
                    {
                        err = "安卓服务端最低匹配【V10系列】软件版本为[" + upgradeInfo1.pb_version_v10sy_num + "]，当前【V10系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "SOLNERIA":
                    string checkSOLNERIA = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_solneria_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_solneria_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkSOLNERIA == "1")
                    {
                        err = "安卓服务端最低匹配【V6服装系列】软件版本为[" + upgradeInfo1.pb_version_solneria_num + "]，当前【V6服装系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "V6YY":
                    string checkV6YY = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_v6yy_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_v6yy_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkV6YY == "1")
                    {
                        err = "安卓服务端最低匹配【V6医药系列】软件版本为[" + upgradeInfo1.pb_version_v6yy_num + "]，当前【V6医药系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "V6":
                    string checkV6 = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_bratera_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_bratera_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkV6 == "1")
                    {
                        err = "安卓服务端最低匹配【V6商业/Z7系列】软件版本为[" + upgradeInfo1.pb_version_bratera_num + "]，当前【V6商业/Z7系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "连锁专卖":
                    string checkZM = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_zm_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_zm_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkZM == "1")
                    {
                        err = "安卓服务端最低匹配【连锁专卖系列】软件版本为[" + upgradeInfo1.pb_version_zm_num + "]，当前【连锁专卖系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "智云新零售":
                    string checkZY = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_zy_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_zy_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkZY == "1")
                    {
                        err = "安卓服务端最低匹配【智云系列】软件版本为[" + upgradeInfo1.pb_version_zy_num + "]，当前【智云系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "服装专卖":
                    string checkFZ = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_fz_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_fz_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkFZ == "1")
                    {
                        err = "安卓服务端最低匹配【服装专卖系列】软件版本为[" + upgradeInfo1.pb_version_fz_num + "]，当前【服装专卖系列】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                case "智鼎商管":
                    string checkZD = FrmConfig.GetDBVer(connetionStr, upgradeInfo1.pb_version_zd_num, out DBName, out errTemp);
                    if (string.IsNullOrWhiteSpace(upgradeInfo1.pb_version_zd_num))
                    {
                        err = "未获取到安卓服务端软件版本信息，请先点击【自动升级】按钮下载版本信息";
                        return false;
                    }
                    if (checkZD == "1")
                    {
                        err = "安卓服务端最低匹配【智鼎】软件版本为[" + upgradeInfo1.pb_version_zd_num + "]，当前【智鼎】后台软件版本[" + errTemp + "]低于升级后最低匹配版本，请先升级后台软件";
                        return false;
                    }
                    break;
                default:
                    // Labels without a case here, "ERP" among them, fail with the
                    // unsupported-version message.
                    err = "安卓服务端不支持此版本[" + type + "]，请选择其他可支持版本升级";
                    result = false;
                    break;
            }
            return result;
        }

        public bool GetIISName(string serTable, ref string IISFinalName, ref string ConfigNameType)
        {
            // Repeats the prefix table of the first SSType but sets only the two names. A prefix
            // added to one method and not the other makes them disagree on the same database name.
            bool resultBool = true;//是否获取到后台数据库类型
            if (serTable.IndexOf("bw9ksyv10_") > -1)//V10商业版
            {
                IISFinalName = "BWV10Service";
                ConfigNameType = "BWV10Service";

            }
            else if (serTable.IndexOf("bw9kfzpro_") > -1)
            {
                IISFinalName = "BWV6FZService";
                ConfigNameType = "BWV6FZService";

            }
            else if (serTable.IndexOf("bw9kyypro_") > -1)
            {
                IISFinalName = "BWV6YYService";
                ConfigNameType = "BWV6YYService";

            }
            else if (serTable.IndexOf("bw9kbzpro_") > -1
                || serTable.IndexOf("bwsyv7_") > -1 || serTable.IndexOf("bwsyv9_") > -1
                || serTable.IndexOf("bwhbz7_") > -1 || serTable.IndexOf("bwhzpz7_") > -1
                || serTable.IndexOf("bwlyz7_") > -1 || serTable.IndexOf("bwmyz7_") > -1
                || serTable.IndexOf("bwnzz7_") > -1 || serTable.IndexOf("bwpetz7_") > -1)//Z7（双向同步的数据库也属于v6）
            { //Z7版本
                IISFinalName = "BWV6Service";
                ConfigNameType = "BWV6Service";

            }
            else if (serTable.IndexOf("bwshop_") > -1
                || serTable.IndexOf("bwshopsy_") > -1 || serTable.IndexOf("bwyunsy_") > -1
                || serTable.IndexOf("bwshopzy_") > -1 || serTable.IndexOf("bwshopgs_") > -1
                || serTable.IndexOf("bwyungs_") > -1)//连锁专卖系列
            {
                IISFinalName = "BWZMService";
                ConfigNameType = "BWZMService";

            }
            else if (serTable.IndexOf("bwposwit_") > -1 || serTable.IndexOf("bwyunposwit_") > -1)//智云零售系列
            {
                IISFinalName = "BWZYService";
                ConfigNameType = "BWZYService";

            }
            else if (serTable.IndexOf("bwshopfz_") > -1
             || serTable.IndexOf("bwshopmy_") > -1
             || serTable.IndexOf("bwyunfz_") > -1
             || serTable.IndexOf("bwyunmy_") > -1
             )//服装专卖智商版
            {
                IISFinalName = "BWFZZMService";
                ConfigNameType = "BWFZZMService";

            }
            else if (serTable.IndexOf("bwshopmall_") > -1)
            {
                IISFinalName = "BWZDmobService";
                ConfigNameType = "BWZDmobService";

            }
            else
            {
                // An unrecognised name clears both ref values and returns false.
                IISFinalName = string.Empty;
                ConfigNameType = string.Empty;
                resultBool = false;
            }
            return resultBool;
        }

        public string GetSiteDB(UpgradeInfo upgradeInfo)
        {
            // err collects the names of databases whose backend is below the minimum. An empty
            // result means either none is below or the check could not run.
            string err = string.Empty;


            //先判断
            if (upgradeInfo == null || string.IsNullOrWhiteSpace(upgradeInfo.pb_version_zy_num))
            {
                // Upgrade info is reloaded from upgradeConfig.xml under the same conditions as in
                // the second SSType overload.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "upgradeConfig.xml")))
                {
                    BLUitils.CleanUpgradeInfoCfg();

                    upgradeInfo = BLUitils.GetUpgradeInfoCfg();
                }
            }

            if (upgradeInfo == null)
            {
                return err;
            }

            MILELOR.Mobile.Model.UpgradeInfo ui = new MILELOR.Mobile.BLL.BLUitils().GetUpgradeInfoXml(upgradeInfo);

            // A null table or an empty site list returns the empty string without checking
            // anything.
            DataTable dtSite = new BizSiteService().GetSiteService(string.Empty);
            if (dtSite == null)
            {
                return err;
            }
            List<bi_t_site_service> dtSiteList = new BizSiteService().GetSiteList(dtSite);

            if (dtSiteList == null || dtSiteList.Count <= 0)
            {
                return err;
            }


            foreach (bi_t_site_service s in dtSiteList)
            {

                string type = string.Empty;

                bool ssResult = false;//是否获取到后台数据库类型
                string bwService = string.Empty;
                string configNameType = string.Empty;
                string txtTableShort = string.Empty;
                // Each row's db_name is trimmed and lower-cased for classification, and rows whose
                // name matches no prefix are skipped without a message.
                ssResult = SSType(s.db_name.Trim().ToLower(), out type, out ssResult, ref  txtTableShort, ref bwService, ref configNameType);

                if (!ssResult)
                {
                    continue;
                }

                // The connection string is built from the row's server, database, user and
                // password with a 150-second connect timeout. It uses db_name as stored, not the
                // lower-cased form.
                string connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150"
                   , s.db_server, s.db_name, s.db_user, s.db_pwd
                  );

                string errTemp = string.Empty;
                ssResult = GetDBVer(type, ui, connetionStr, out errTemp);
                if (!ssResult)
                {
                    // Only below-minimum failures add the database name, followed by three spaces.
                    // Every failure message is still shown. For example, with a "bwshop_a" backend
                    // below its minimum and a current "bw9ksyv10_b", the method returns "bwshop_a
                    // ".
                    if (errTemp.Contains("低于升级后最低匹配版本")) err = err + s.db_name + "   ";
                      UtilityMessage.SendMsg(false, errTemp);
                }
                else
                {
                }
            }

            return err;




        }

        public string GetVarType(bool rdoYiDong, bool rdoJingYing, bool rdoWenJian)
        {

            // The flags are checked in order and a later true overrides an earlier one. All false
            // returns an empty string, while rdoJingYing and rdoWenJian both true return "2".
            // CreateWebsite passes this value on as vartype to SetAllConfigNew.
            string vartype = string.Empty;

            if (rdoYiDong)
            {
                vartype = "0";
            }
            if (rdoJingYing)
            {
                vartype = "1";
            }
            if (rdoWenJian)
            {
                vartype = "2";
            }
            return vartype;
        }


    }
}
