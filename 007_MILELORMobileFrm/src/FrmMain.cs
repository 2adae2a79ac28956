/*
 * Configures and installs a mobile service site from this form, working from the form's fields. On
 * save, it writes the auxiliary config and creates the IIS site through FrmWebStie. It may then
 * run pending SQL upgrade scripts against the selected database, log the operation and restart
 * IIS, and it records the site and rebinds the grid only after all that succeeds. The database
 * name drives the choices: SSType and TableNameByType map name fragments to a service type, site
 * folder name and numeric code, and GetWebList finds a matching IIS site to fill in port and
 * service name. Steps share state through form members: connetionStr is built once and reused,
 * IISFinalName and ConfigNameType are written by one step and read by later ones, and progress
 * goes to UtilityMessage_doMsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using MILELOR.IISMgr;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Frm.Properties;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System.Text.RegularExpressions;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Security.Cryptography;

namespace MILELOR.Mobile.Frm
{
    public partial class FrmMain : Form
    {
        private MyOpaqueLayer m_OpaqueLayer = null;
        string datagrid = "0"; //判断是站点还是数据库
        BizSiteService localMgr = new BizSiteService(); //本地mgr数据库管理
        DataTable dts = null; //存放webSite的站点信息
        List<bi_t_site_service> siteServiceInfos = null;
        /// <summary>
        /// The same instance is passed to FrmWebStie.CreateWebStie, CreateWebsite and UpOperatorLog
        /// during one save.
        /// </summary>
        public UpgradeInfo upgradeInfo = new UpgradeInfo();
        public CheckAllInfo checkAllConfig = new CheckAllInfo();
        bool isShow = false;//是否做过一键体验店
        /// <summary>
        /// 记录新增或者修改 新增 插入 2 修改modify
        /// </summary>
        public string isSaveInfo = "";//保存方式
        public List<TableInfo> configDBList = new List<TableInfo>();//配置文件数据库列表
         /// <summary>
         /// When empty, CreateWebStie builds it from the server text boxes; a non-empty value is
         /// used as it stands, so later edits to those boxes do not change it.
         /// </summary>
         private string connetionStr = string.Empty;  //切换数据库连接字符串
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Process.Start returns as soon as iisreset is launched, so callers go on without waiting
        /// for the restart; the messages shown before each call note that it needs administrator
        /// rights.
        /// </summary>
        public void SendIIS()
        {
            Process.Start("c:\\Windows\\System32\\iisreset.exe");
        }

        #region btnUpDate -数据库升级脚本
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Set back to false only after CreateWebStie succeeds; on a failed creation or an
            // exception it stays true.
            IsMaskLauer = true;
            try
            {
                Cursor = Cursors.WaitCursor;
                ShowOpaqueLayer();
                UtilityMessage_doMsg(true, "正在配置辅助文件...");
                // The three radio buttons give one type string, which is passed both to the config
                // file and to the saved site record so the two agree.
                string varType = new FrmWebStie().GetVarType(rdoYiDong.Checked, rdoJingYing.Checked,rdoWenJian.Checked);
                // The literal "1" and "0" arguments are passed identically to AddSiteService
                // below.
                FrmConfig.GetFrmConfig(txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text
                    , txtPublishIp.Text, utbPublishPort.Value.ToStringEx(), txtLgPwd.Text, txtSoftId.Text, txtServiceName.Text, txtFinalNameAddr.Text
                    , txtConfigNameType.Text,    "1", "0", txtGuangGaoURL.Text, txtPubWXIp.Text, utbPubWXPort.Value.ToStringEx(),varType);
                UtilityMessage_doMsg(true, "辅助文件配置完成");
                DBCommonBLL.ClearString();
                // The site record is saved and the grid rebound only when creation succeeds.
                if (!CreateWebStie()) return;
                IsMaskLauer = false;
                // Same argument list as GetFrmConfig above, so the stored record matches the
                // config just written.
                AddSiteService(txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text
                    , txtPublishIp.Text, utbPublishPort.Value.ToStringEx(), txtLgPwd.Text, txtSoftId.Text, txtServiceName.Text, txtFinalNameAddr.Text
                    , txtConfigNameType.Text, "1", "0", txtGuangGaoURL.Text, txtPubWXIp.Text, utbPubWXPort.Value.ToStringEx(),varType);
                DataBind();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage_doMsg(false, ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early return when site creation fails, so the
                // form is never left masked with a wait cursor.
                HideOpaqueLayer();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 安装网站
        /// </summary>
        /// <returns></returns>
        private bool CreateWebStie()
        {
            try
            {
                // Example: server "srv", database "bwshop_01", user "u", password "p" give
                // "server=srv;database=bwshop_01;uid=u;pwd=p;Connect Timeout=150", a 150-second
                // connect timeout.
                if (string.IsNullOrWhiteSpace(connetionStr))
                {
                    string dataSource = txtSvrIp.Text;
                    string initialCatalog = cmbSerTable.Text;
                    string id = txtSvrUser.Text;
                    string password = txtSvrPwd.Text;
                    connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150",
                                        dataSource, initialCatalog, id, password);
                }
                // The pattern matches case-insensitively, so both "pwd=p" and "PWD=p" become
                // "pwd=***" before the string is logged.
                Log.WriteDebug(typeof(FrmMain), "升级：" + Regex.Replace(connetionStr, "pwd=[^;]*", "pwd=***", RegexOptions.IgnoreCase));
                string serverName = string.Empty;
                string systemId = string.Empty;
                // Through the ref parameters this call may replace IISFinalName and
                // ConfigNameType; systemId is later given to CreateWebsite and to the operator
                // log.
                bool rResutl = new FrmWebStie().CreateWebStie(chkSQL.Checked,upgradeInfo, connetionStr, txtServiceName.Text
                    , txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text, ref IISFinalName, ref ConfigNameType, ref serverName, out systemId);
                if (!rResutl) return false;
                txtTableShort.Text = serverName;
                if (!string.IsNullOrWhiteSpace(IISFinalName))
                {
                    // Example: with IISFinalName "BWZMService" and table short "_01", the site
                    // name becomes "BWZMService_01" and its folder is that name under the base
                    // directory.
                    if (isCheckIISAll)
                    {
                        IISFinalName = IISFinalName + txtTableShort.Text;
                    }
                    //叠加本地路径
                    txtFinalNameAddr.Text = Path.Combine(Tl.GetBaseDirectory, IISFinalName);
                }

                string FinalName_Addr = string.Empty;
                string varType = new FrmWebStie().GetVarType(rdoYiDong.Checked, rdoJingYing.Checked, rdoWenJian.Checked);
                // FinalName_Addr comes back as the folder actually used and replaces the path
                // computed above.
                if (new FrmWebStie().CreateWebsite(txtServiceName.Text, IISFinalName, ConfigNameType, systemId, upgradeInfo
                     , utbPublishPort.Value.ToStringEx(), txtPublishIp.Text, varType, txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text
                    ,txtSoftId.Text,txtLgPwd.Text,txtGuangGaoURL.Text, txtPubWXIp.Text, utbPubWXPort.Text, ref FinalName_Addr).bResult)
                {
                    txtFinalNameAddr.Text = FinalName_Addr;
                    blAddress.Visible = true;
                    linkTest.Text = string.Format("http://{0}:{1}/Test.ashx", txtPublishIp.Text, utbPublishPort.Value.ToIntEx());
                    UtilityMessage_doMsg(true, "服务信息配置完成");
                    UtilityMessage_doMsg(true, "开始验证是否需要进行服务端SQL升级");
                    // When SJSQL returns false, no scripts run and the method goes straight to the
                    // operator log and IIS restart.
                    if (SJSQL())
                    {
                        // The upgrade needs a database chosen in the account-set settings; without
                        // one the method returns false after the site has already been created.
                        if (string.IsNullOrWhiteSpace(txtInsertTable.Text))
                        {
                            UtilityMessage_doMsg(false, "数据库名称需要在【账套配置】里面继续选择，需要升级数据库，请先选择账套");
                            return false;
                        }
                        string ServiceVer = string.Empty;
                        // A non-empty ServiceVer carries an error message from reading the
                        // version, not a version, and stops the upgrade.
                        string DBVersion = FrmConfig.GetDBVer(ConfigNameType, connetionStr, txtFinalNameAddr.Text, out ServiceVer);
                        if (!string.IsNullOrWhiteSpace(ServiceVer)) { UtilityMessage_doMsg(false, "升级数据库-获取版本错误：" + ServiceVer); return false; }
                        DateTime dltime = DateTime.Now;
                        // One timestamp is shown in the picker, passed to GetUpdateList and handed
                        // as text to SJSQLXieRu, so all three use the same instant.
                        dateTimePicker1.Text = dltime.ToString("yyyy-MM-dd HH:mm:ss");
                        // Scripts are looked up in the SQLScript subfolder of the installed site
                        // folder, filtered by the current database version.
                        List<FileItem> lstItems = new FrmConfig().GetUpdateList(dltime, System.IO.Path.Combine(txtFinalNameAddr.Text, "SQLScript"), DBVersion);
                        // With no scripts, IIS is restarted here and the method returns true, as the
                        // site was created. The operator log below is skipped and the second restart
                        // is not reached.
                        if (lstItems.Count == 0) 
                        {
                            UtilityMessage_doMsg(false, "没有数据库脚本可以升级，请忽略");
                            // The label is updated through Invoke when this runs off the UI
                            // thread.
                            if (lbStatus.InvokeRequired)
                                lbStatus.Invoke((MethodInvoker)(() => { lbStatus.Text = "最新"; }));
                            else
                                lbStatus.Text = "最新";
                            UtilityMessage_doMsg(true, "IIS重启需要以管理员身份启动软件");
                            SendIIS();
                            return true; 
                        }
                       
                        SJSQLXieRu(lstItems, connetionStr, DBVersion, dltime.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    //写入升级日志
                    UtilityMessage_doMsg(true, "更新服务信息日志");
                    // Runs after the scripts when an upgrade happened and also when none was
                    // needed, but not on the early no-scripts return above.
                    DataOperationBL datab = new DataOperationBL();
                    datab.UpOperatorLog(upgradeInfo, connetionStr, systemId);
                }
                else
                {
                    return false;
                }
                // This point is reached only when CreateWebsite succeeded.
                UtilityMessage_doMsg(true, "IIS重启需要以管理员身份启动软件");
                SendIIS();
                return true;
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Matches the database name against known name fragments anywhere in the string
        /// (case-sensitive) and the first branch that matches wins. Besides the out values it sets
        /// IISFinalName, ConfigNameType, txtTableShort, txtFinalNameAddr and txtConfigNameType.
        /// isV6 is true only for the SOLNERIA, V6YY and V6 branches.
        /// </summary>
        public  bool SSType(string serTable, out string type, out bool isV6)
        {
            bool ret = true;
            type = string.Empty;
            isV6 = false;
            // Example: "bw9ksyv10_01" matches the first branch, giving type "V10", service
            // "BWV10Service" and table short "_01".
            if (serTable.IndexOf("bw9ksyv10_") > -1)
            {
                type = "V10";
                IISFinalName = "BWV10Service";
                ConfigNameType = "BWV10Service";
                // Remove keeps everything from the first underscore in the whole name, so
                // "x_bw9ksyv10_01" would give "_bw9ksyv10_01".
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bw9kfzpro_") > -1)
            {
                type = "SOLNERIA";
                isV6 = true;
                IISFinalName = "BWV6FZService";
                ConfigNameType = "BWV6FZService";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bw9kyypro_") > -1)
            {
                type = "V6YY";
                isV6 = true;
                IISFinalName = "BWV6YYService";
                ConfigNameType = "BWV6YYService";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bw9kbzpro_")>-1||serTable.IndexOf("bwsyv7_") > -1 || serTable.IndexOf("bwsyv9_") > -1
                || serTable.IndexOf("bwhbz7_") > -1 || serTable.IndexOf("bwhzpz7_") > -1 || serTable.IndexOf("bwlyz7_") > -1
                || serTable.IndexOf("bwmyz7_") > -1 || serTable.IndexOf("bwnzz7_") > -1 || serTable.IndexOf("bwpetz7_") > -1)
            {
                type = "V6";
                isV6 = true;
                IISFinalName = "BWV6Service";
                ConfigNameType = "BWV6Service";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwshop_") > -1 || serTable.IndexOf("bwshopsy_") > -1 || serTable.IndexOf("bwyunsy_") > -1 || serTable.IndexOf("bwshopzy_") > -1 || serTable.IndexOf("bwshopgs_") > -1 || serTable.IndexOf("bwyungs_") > -1)
            {
                type = "连锁专卖";
                IISFinalName = "BWZMService";
                ConfigNameType = "BWZMService";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwposwit_") > -1 || serTable.IndexOf("bwyunposwit_") > -1)
            {
                type = "智云新零售";
                IISFinalName = "BWZYService";
                ConfigNameType = "BWZYService";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwshopfz_") > -1 || serTable.IndexOf("bwshopmy_") > -1 || serTable.IndexOf("bwyunfz_") > -1 || serTable.IndexOf("bwyunmy_") > -1)
            {
                type = "服装专卖";
                IISFinalName = "BWFZZMService";
                ConfigNameType = "BWFZZMService";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else if (serTable.IndexOf("bwshopmall_") > -1)
            {
                type = "智鼎商管";
                IISFinalName = "BWZDmobService";
                ConfigNameType = "BWZDmobService";
                txtTableShort.Text = serTable.Remove(0, serTable.IndexOf("_"));
            }
            else
            {
                // On no match only the two names are cleared; txtTableShort and txtFinalNameAddr
                // keep whatever values they had.
                IISFinalName = string.Empty;
                ConfigNameType = string.Empty;
                ret = false;
            }
            // Same suffix and folder rule as in CreateWebStie, so both paths produce the same site
            // name for the same database.
            if (!string.IsNullOrWhiteSpace(IISFinalName))
            {
                if (isCheckIISAll)
                {
                    IISFinalName = IISFinalName + txtTableShort.Text;
                }
                //叠加本地路径
                txtFinalNameAddr.Text = Path.Combine(Tl.GetBaseDirectory, IISFinalName);
            }
            if (!string.IsNullOrWhiteSpace(ConfigNameType))
            {
                txtConfigNameType.Text = ConfigNameType;
            }
            return ret;
        }

        /// <summary>
        /// Returns ConfigNameType for a recognized name and an empty string otherwise; the form
        /// fields SSType writes are changed either way.
        /// </summary>
        public string GetIISName(string serTable)
        {
            string type = string.Empty;
            bool isV6 = false;
            string rst = string.Empty;
            if (SSType(serTable, out type, out isV6))
            {
                rst = ConfigNameType;
            }
            else
            {
                rst = string.Empty;
            }
            return rst;
        }

        /// <summary>
        /// Maps the selected database name to a numeric code returned as text, e.g. "bwposwit_01"
        /// gives "-7". It checks in a different order from SSType and also accepts "bwerp_", which
        /// SSType does not. An empty name or no match shows a message and returns an empty string.
        /// </summary>
        public string TableNameByType()
        {
            string serVer = string.Empty;
            if (string.IsNullOrWhiteSpace(cmbSerTable.Text))
            {
                UtilityMessage_doMsg(false, "未获取到数据库名称");
                return serVer;
            }

            else
            {
                if (cmbSerTable.Text.IndexOf("bw9ksyv10_") > -1) serVer = (-2).ToString();
                else if (cmbSerTable.Text.IndexOf("bwshop_") > -1 || cmbSerTable.Text.IndexOf("bwshopsy_") > -1 || cmbSerTable.Text.IndexOf("bwyunsy_") > -1 || cmbSerTable.Text.IndexOf("bwshopzy_") > -1 || cmbSerTable.Text.IndexOf("bwshopgs_") > -1 || cmbSerTable.Text.IndexOf("bwyungs_") > -1) serVer = (-4).ToString();
                else if (cmbSerTable.Text.IndexOf("bwposwit_") > -1 || cmbSerTable.Text.IndexOf("bwyunposwit_") > -1) serVer = (-7).ToString();
                else if (cmbSerTable.Text.IndexOf("bwshopfz_") > -1 || cmbSerTable.Text.IndexOf("bwshopmy_") > -1 || cmbSerTable.Text.IndexOf("bwyunfz_") > -1 || cmbSerTable.Text.IndexOf("bwyunmy_") > -1) serVer = (-5).ToString();
                else if (cmbSerTable.Text.IndexOf("bw9kbzpro_") > -1 || cmbSerTable.Text.IndexOf("bwsyv7_") > -1 || cmbSerTable.Text.IndexOf("bwsyv9_") > -1
                || cmbSerTable.Text.IndexOf("bwhbz7_") > -1 || cmbSerTable.Text.IndexOf("bwhzpz7_") > -1 || cmbSerTable.Text.IndexOf("bwlyz7_") > -1
                || cmbSerTable.Text.IndexOf("bwmyz7_") > -1 || cmbSerTable.Text.IndexOf("bwnzz7_") > -1 || cmbSerTable.Text.IndexOf("bwpetz7_") > -1)
                {
                    serVer = (-3).ToString();
                }
                else if (cmbSerTable.Text.IndexOf("bw9kfzpro_") > -1) serVer = (-31).ToString();
                else if (cmbSerTable.Text.IndexOf("bw9kyypro_") > -1) serVer = (-32).ToString();
                else if (cmbSerTable.Text.IndexOf("bwshopmall_") > -1) serVer = (-8).ToString();
                else if (cmbSerTable.Text.IndexOf("bwerp_") > -1) serVer = (-6).ToString();
                else { UtilityMessage_doMsg(false, "未找到能匹配的数据库(V6/专卖/智云)"); }
                return serVer;
            }

        }

        /// <summary>
        /// 获取站点信息
        /// </summary>
        /// <param name="iisName">DB/服务站点名称</param>
        public void GetWebList(string iisName)
        {
            List<IISPropertieParam> list = new List<IISPropertieParam>();
            try
            {
                // Any exception from reading the IIS list is logged and swallowed, leaving the
                // form fields as they were.
                list = IISAdminLib.GetWebList();

                if (list != null && list.Count > 0)
                {
                    List<IISPropertieParam> retList = new List<IISPropertieParam>();
                    foreach (var wl in list)
                    {
                        if (wl.WebSiteName.Contains(iisName))
                        {
                            // Example: iisName "BWZMService" with table short "_01" matches
                            // "BWZMService" or "BWZMService_01"; "BWZMService_02" contains the
                            // name but falls through to the path comparison.
                            if (wl.WebSiteName == iisName || wl.WebSiteName == iisName + txtTableShort.Text)
                            {
                                utbPublishPort.Value = wl.WebSiteTCPPort.ToIntEx();
                                txtServiceName.Text = wl.WebSiteName;
                                retList.Add(wl);
                                break;
                            }
                            else
                            {
                                // Every site checked without a match resets the service name to
                                // IISFinalName, so a non-empty list with no match leaves
                                // IISFinalName in the box.
                                txtServiceName.Text = IISFinalName;
                                if (txtFinalNameAddr.Text == wl.WebSitePath)
                                {
                                    utbPublishPort.Value = wl.WebSiteTCPPort.ToIntEx();
                                    txtServiceName.Text = wl.WebSiteName;
                                    retList.Add(wl);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (txtFinalNameAddr.Text == wl.WebSitePath)
                            {
                                utbPublishPort.Value = wl.WebSiteTCPPort.ToIntEx();
                                txtServiceName.Text = wl.WebSiteName;
                                retList.Add(wl);
                                break;
                            }
                            else {
                                txtServiceName.Text = IISFinalName;
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmNewMain), ex);
            }
        }
        #endregion btnUpDate

        /// <summary>
        /// Writes lblSpId from any thread, using Invoke when the call comes from outside the UI
        /// thread.
        /// </summary>
        private void setText(string text)
        {
            if (lblSpId.InvokeRequired)
                lblSpId.Invoke((ThreadStart)(() => { lblSpId.Text = text; }));
            else
                lblSpId.Text = text;
        }
    }
}
