/*
 * Implements the main window's navigation, menu commands and the database-upgrade workflow for the
 * selected account database. The tab handlers keep exactly one content panel visible. Menu items
 * and buttons select a tab and then call tabMain_SelectedIndexChanged directly so the panels
 * follow the selection. The account-settings handlers fill the connection fields from the saved
 * siteServiceInfos entries or from server lookups. The upgrade flow must start with SJSQL, which
 * validates the environment and stores the shared connetionStr field. The two upgrade buttons then
 * run UpdateSql on a worker thread, and UpdateSql passes the pending script folders to SJSQLXieRu,
 * which runs them and records the new version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.ServiceProcess;
using Microsoft.Win32;
using MILELOR.Mobile.BLL;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Linq;
using System.Data.SqlClient;

namespace MILELOR.Mobile.Frm
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is intercepted. Other close reasons, such as a
            // Windows shutdown or Application.Exit, are not cancelled, so the process can still
            // end.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling the close keeps the form and its state alive; HideMainForm then takes
                // it out of view instead of disposing it.
                e.Cancel = true;
                this.HideMainForm();
            }
        }

        #region 菜单命令
        private void 服务管理ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        #region 帮助菜单下拉菜单

        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAbout frm = new FrmAbout();
            frm.Show();
        }

        /// <summary>
        /// 软件注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 软件注册ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 在线注册(移动开单助手)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemYDKDZS_Click(object sender, EventArgs e)
        {
            // Answering No aborts the action. Yes falls through to the same handler as the
            // register button, so both entry points behave identically.
            if (MessageBox.Show("该【在线注册】仅用于[移动开单助手系列]。[盘点助手系列] 和 [海星系列] 不用在此进行注册，具体请看【授权配置】页面说明。是否继续【在线注册】？",
                        "移动开单助手在线注册", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }
            // The menu's sender and args are forwarded unchanged; btnReg_Click does not read them.
            this.btnReg_Click(sender, e);
        }
        #endregion

        /// <summary>
        /// 切换到【授权配置】页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemJYZS_Click(object sender, EventArgs e)
        {
            // Assigning a tab that is already selected does not raise SelectedIndexChanged, so the
            // handler is called by hand to make sure the matching panel is shown.
            this.tabMain.SelectedTab = this.tabZhangTao;
            this.tabMain_SelectedIndexChanged(null, null);

            // The inner tab control is handled the same way: the authorization sub-tab is selected
            // and its change handler is invoked explicitly.
            this.tabDBSite.SelectedTab = this.tabShouQuanConfig;
            this.tabDBSite_SelectedIndexChanged(null, null);

            this.SetAuthorzStatus("1");
        }

        private void v6V10Z7系列下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmDown frm = new FrmDown();
            frm.ShowDialog();
        }

        private void 专卖下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmDownZM frm = new FrmDownZM();
            frm.ShowDialog();
        }

        private void 显示ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // isShow records whether the log pane is currently shown. Shown means the window
            // shrinks back to 716 wide; hidden means it grows to 923 wide to make room for rLog.
            if (isShow)
            {
                this.Size = new Size(716, 552);
            }
            else
            {
                this.Size = new Size(923, 552);
            }

            // The log visibility and the flag are flipped together so the next click reverses this
            // one.
            rLog.Visible = !rLog.Visible;
            isShow = !isShow;
        }

        /// <summary>
        /// 在线注册(移动开单助手)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReg_Click(object sender, EventArgs e)
        {
            Utils.OpenUrl("http://register.example:8024/");

            // After launching the registration page, the view is switched to the account tab. The
            // handler is called directly for the same reason as in the menu commands above.
            this.tabMain.SelectedTab = this.tabZhangTao;
            this.tabMain_SelectedIndexChanged(null, null);
        }

        private void 前台安卓收银下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmDownAndroid frm = new FrmDownAndroid();
            frm.ShowDialog();
        }
        #endregion

        private void btnZhangTao_Click(object sender, EventArgs e)
        {
            this.tabMain.SelectedTab = this.tabZhangTao;
            this.tabMain_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// TAB切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every branch shows the panel that belongs to the selected tab and hides all the
            // others. Adding a new tab therefore means hiding its panel in each existing branch
            // and adding a branch for it. If the selected tab matches none of the branches,
            // nothing changes.
            if (this.tabMain.SelectedTab == this.tabZhanDian)
            {
                if (this.pnZhanDian.Visible == false)
                    this.pnZhanDian.Visible = true;
                this.pnZhangTao.Visible = false;
                this.pnShouQuan.Visible = false;
                this.pnSQLInput.Visible = false;
                this.pnSQLInput.Visible = false;
                this.pnGuangGao.Visible = false;
                this.pnhuanJing.Visible = false;
            }
            else if (this.tabMain.SelectedTab == this.tabZhangTao)
            {
                if (this.pnZhangTao.Visible == false)
                    this.pnZhangTao.Visible = true;
                this.pnZhanDian.Visible = false;
                this.pnShouQuan.Visible = false;
                this.pnSQLInput.Visible = false;

                this.pnGuangGao.Visible = false;
                this.pnhuanJing.Visible = false;
            }
            else if (this.tabMain.SelectedTab == this.tabShouQuan)
            {
                if (this.pnShouQuan.Visible == false)
                    this.pnShouQuan.Visible = true;
                this.pnZhanDian.Visible = false;
                this.pnZhangTao.Visible = false;
                this.pnSQLInput.Visible = false;

                this.pnGuangGao.Visible = false;
                this.pnhuanJing.Visible = false;
            }
            else if (this.tabMain.SelectedTab == this.tabSQLInput)
            {
                if (this.pnSQLInput.Visible == false)
                    this.pnSQLInput.Visible = true;
                this.pnZhanDian.Visible = false;
                this.pnZhangTao.Visible = false;
                this.pnShouQuan.Visible = false;

                this.pnGuangGao.Visible = false;
                this.pnhuanJing.Visible = false;
            }
            else if (this.tabMain.SelectedTab == this.tabGuangGao)
            {
                if (this.pnGuangGao.Visible == false)
                    this.pnGuangGao.Visible = true;
                this.pnZhanDian.Visible = false;
                this.pnZhangTao.Visible = false;
                this.pnShouQuan.Visible = false;
                this.pnSQLInput.Visible = false;

                this.pnhuanJing.Visible = false;
            }
            else if (this.tabMain.SelectedTab == this.tabHuanJing)
            {
                if (this.pnhuanJing.Visible == false)
                    this.pnhuanJing.Visible = true;
                this.pnZhanDian.Visible = false;
                this.pnZhangTao.Visible = false;
                this.pnShouQuan.Visible = false;
                this.pnSQLInput.Visible = false;

                this.pnGuangGao.Visible = false;
            }
        }

        private void btnZhanDian_Click(object sender, EventArgs e)
        {
            this.tabMain.SelectedTab = this.tabZhanDian;
            this.tabMain_SelectedIndexChanged(null, null);
        }

        private void btnShouQuan_Click(object sender, EventArgs e)
        {
            this.tabMain.SelectedTab = this.tabShouQuan;
            this.tabMain_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Disables the navigation and action buttons as a group; SetXuanXiangKa2 re-enables the
        /// same seven buttons, so the two should be edited together.
        /// </summary>
        public void SetXuanXiangKa1()
        {
            this.btnZhangTao.Enabled = false;
            this.btnZhanDian.Enabled = false;
            this.btnShouQuan.Enabled = false;
            this.btnSQLinput.Enabled = false;
            this.btnUpgrade.Enabled = false;
            this.btnSave.Enabled = false;
            this.btnClose.Enabled = false;
        }

        /// <summary>
        /// Exact counterpart of SetXuanXiangKa1, enabling the same seven buttons.
        /// </summary>
        public void SetXuanXiangKa2()
        {
            this.btnZhangTao.Enabled = true;
            this.btnZhanDian.Enabled = true;
            this.btnShouQuan.Enabled = true;
            this.btnSQLinput.Enabled = true;
            this.btnUpgrade.Enabled = true;
            this.btnSave.Enabled = true;
            this.btnClose.Enabled = true;
        }

        private void btnDLLog_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            UtilityMessage.SendMsg(true, "开始获取账套配置信息，如数据库连接地址等....");
            try
            {
                List<TableInfo> list = new List<TableInfo>();
                // GetDBList fills list through its out parameter for the server, database and
                // credentials typed in the settings boxes. A false bResult stops the action and
                // shows errMsg.
                Result r = new DataOperationBL().GetDBList(this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text, out list);
                if (!r.bResult)
                {
                    UtilityMessage.SendMsg(false, "数据库配置错误：" + r.errMsg);
                    return;
                }

                // A null or empty list means no account entries were configured, so the backup
                // dialog has nothing to work on.
                if (list == null || list.Count <= 0)
                {
                    UtilityMessage.SendMsg(false, "账套信息不能为空，请先在[账套设置]配置");
                    return;
                }
                // Only the first entry's tableKey is checked; an empty key is treated as a failed
                // account setup.
                if (string.IsNullOrWhiteSpace(list[0].tableKey))
                {
                    UtilityMessage.SendMsg(false, "未获取到账号信息，请确认[账套设置]配置是否成功");

                    return;
                }

                UtilityMessage.SendMsg(true, "获取完成");

                //显示上传下载界面
                Cursor = Cursors.Default;

                // The cursor was reset just before this point so the modal backup window does not
                // open under a wait cursor. The dialog gets the same credentials and the fetched
                // list, and its DialogResult is not used afterwards.
                FrmBakUp frm = new FrmBakUp(this.txtSvrUser.Text, this.txtSvrPwd.Text, this.txtSvrIp.Text, cmbSerTable.Text, list);
                DialogResult dr = frm.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage.SendMsg(false, "数据备份上传异常： " + ex.Message);
            }
            finally
            {
                // The finally block restores the cursor on the early returns and on exceptions as
                // well.
                this.Cursor = Cursors.Default;
            }
        }

        #region 账套设置事件

        #region 数据库连接信息

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSvrUser_Leave(object sender, EventArgs e)
        {
            // When the datagrid field equals "1", these handlers return at once and do no lookup.
            // The same guard appears in the password, selection and text-change handlers.
            if (datagrid == "1")
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The lookup only runs while the database combo is still empty, so leaving the
                // field again after it has been filled does not hit the server. Both the user name
                // and the password must also be non-blank.
                if (cmbSerTable.Items.Count == 0)
                {
                    if (string.IsNullOrWhiteSpace(txtSvrUser.Text) || string.IsNullOrWhiteSpace(txtSvrPwd.Text))
                    {
                        return;
                    }
                    LoadTalbeName();
                    // The site name is resolved from the database name that LoadTalbeName left
                    // selected in the combo. An empty result skips GetWebList.
                    string siteName = GetIISName(cmbSerTable.Text);
                    if (!string.IsNullOrWhiteSpace(siteName))
                    {
                        UtilityMessage_doMsg(true, "正在获取IIS站点信息...");
                        GetWebList(siteName);
                        UtilityMessage_doMsg(true, "获取IIS站点信息完成");
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        private void txtSvrPwd_Leave(object sender, EventArgs e)
        {
            // Mirrors txtSvrUser_Leave, so whichever credential field is left last triggers the
            // load. The only difference is that it shows no progress message before GetWebList.
            if (datagrid == "1")
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (cmbSerTable.Items.Count == 0)
                {
                    if (string.IsNullOrWhiteSpace(txtSvrUser.Text) || string.IsNullOrWhiteSpace(txtSvrPwd.Text))
                    {
                        return;
                    }
                    LoadTalbeName();
                    string siteName = GetIISName(cmbSerTable.Text);
                    if (!string.IsNullOrWhiteSpace(siteName))
                    {
                        GetWebList(siteName);
                        UtilityMessage_doMsg(true, "获取IIS站点信息完成");
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        private void cmbSerTable_Leave(object sender, EventArgs e)
        {
            try
            {
                // A true result from GetSiteDB means the fields were filled from a saved site
                // entry, so the IIS lookup is skipped. This handler has no datagrid guard and
                // leaves the cursor unchanged, unlike the two handlers below.
                if (GetSiteDB()) return;
                string siteName = GetIISName(this.cmbSerTable.Text);
                if (!string.IsNullOrWhiteSpace(siteName))
                {
                    GetWebList(siteName);
                }
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, ex.Message);
            }
        }

        private void cmbSerTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (datagrid == "1")
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (GetSiteDB()) return;
                string siteName = GetIISName(cmbSerTable.Text);
                if (!string.IsNullOrWhiteSpace(siteName))
                {
                    GetWebList(siteName);
                }
            }
            catch (Exception ex)
            {
                // Errors here are only written to the log, not shown to the user, whereas the
                // Leave handlers display them.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void cmbSerTable_TextChanged(object sender, EventArgs e)
        {
            if (datagrid == "1")
            {
                return;
            }
            // The start and end messages are sent outside the try block, so the completion message
            // appears even when the lookup threw or returned early.
            UtilityMessage_doMsg(true, "正在获取IIS站点信息...");
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (GetSiteDB()) return;
                string siteName = GetIISName(cmbSerTable.Text);
                if (!string.IsNullOrWhiteSpace(siteName))
                {
                    GetWebList(siteName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            UtilityMessage_doMsg(true, "获取IIS站点信息完成");
        }

        public bool GetSiteDB()
        {
            // Without loaded site entries there is nothing to match, and the method returns false
            // so callers go on to the IIS lookup.
            if (siteServiceInfos == null)
            {
                return false;
            }
            var list = siteServiceInfos.Where(site => site.db_server == this.txtSvrIp.Text && site.db_name == this.cmbSerTable.Text).FirstOrDefault();
            if (list != null)
            {
                this.txtSvrIp.Text = list.db_server;
                this.cmbSerTable.Text = list.db_name;
                this.txtSvrUser.Text = list.db_user;
                this.txtSvrPwd.Text = list.db_pwd;
                this.txtSoftId.Text = list.soft_id;
                // The dongle field is always cleared for a matched entry rather than taken from
                // it.
                txtDog1.Text = "";
                SetAuthorzStatus(UtilityHandler.ToStringEx(list.var_type));
                this.txtLgPwd.Text = list.soft_pwd;
                this.txtPublishIp.Text = list.service_ip;
                // Port values go through ToIntEx before being assigned to the numeric boxes; the
                // WeChat port below is handled the same way.
                this.utbPublishPort.Value = UtilityHandler.ToIntEx(list.service_port);
                this.txtServiceName.Text = list.service_name;
                this.txtFinalNameAddr.Text = list.service_addr;
                this.txtConfigNameType.Text = list.service_type;
                this.txtGuangGaoURL.Text = list.service_ad_url;
                this.txtPubWXIp.Text = list.service_wx_ip;
                this.utbPubWXPort.Value = UtilityHandler.ToIntEx(list.service_wx_port);
                return true;
            }
            return false;
        }
        #endregion

        #region SQL升级事件

        /// <summary>
        /// 检查当前账套是否满足升级数据库的条件，并生成数据库连接串
        /// </summary>
        /// <returns></returns>
        public bool SJSQL()
        {
            // Performs a chain of checks in order and stops at the first one that fails, reporting
            // it through UtilityMessage_doMsg. Only when every check passes does it set
            // connetionStr and txtInsertTable, which the upgrade buttons depend on.
            bool isV6 = false;
            string BWxx = string.Empty;
            // When chkSQL is unchecked, a local SQL Server service must be present. When it is
            // checked, this check is skipped entirely.
            if (!chkSQL.Checked)
            {
                if (FrmConfig.ExistSqlServerService())
                {
                }
                else
                {

                    UtilityMessage_doMsg(false, "本电脑还未安装SQL SERVER 2008软件");
                    return false;
                }
            }
            // SSType inspects the trimmed, lower-cased database name. It yields whether the
            // account is V6 through isV6, and BWxx is filled but not used here.
            bool hzBool = SSType(this.cmbSerTable.Text.Trim().ToLower(), out BWxx, out isV6);
            if (!hzBool)
            {
                UtilityMessage_doMsg(false, "现支持版本: V6商业,Z7系列，V10商业、专卖、智云，请先选择正确的数据库再进行操作");
                return false;
            }

            string errMsg = string.Empty;
            // Exec receives isV6 and the raw connection fields; any errMsg it returns is shown and
            // stops the upgrade.
            if (!FrmConfig.Exec(isV6, this.txtSvrIp.Text, this.cmbSerTable.Text, this.txtSvrUser.Text, this.txtSvrPwd.Text, out errMsg))
            {
                UtilityMessage_doMsg(false, errMsg);
                return false;
            }

            // The site folder path comes from the site configuration. The folder and its SQLScript
            // subfolder must both exist, because UpdateSql reads the version scripts from there.
            if (string.IsNullOrWhiteSpace(this.txtFinalNameAddr.Text))
            {
                UtilityMessage_doMsg(false, "【站点配置】未创建，请先选择账套、配置站点并单击【保存】设置，再进行升级数据库");

                return false;
            }

            string path = this.txtFinalNameAddr.Text;
            if (!Directory.Exists(path))
            {
                UtilityMessage_doMsg(false, "【站点配置】未创建IIS，请先选择账套、配置站点并单击【保存】设置，再进行升级数据库");

                return false;
            }

            if (!Directory.Exists(System.IO.Path.Combine(path, "SQLScript")))
            {
                UtilityMessage_doMsg(false, "未查询到SQL文件，请先选择账套、配置站点并单击【保存】设置，再进行升级数据库");

                return false;
            }
            string sqlIP = this.txtSvrIp.Text;
            string sqlName = this.cmbSerTable.Text;
            string sqlSA = this.txtSvrUser.Text;
            string sqlSAP = this.txtSvrPwd.Text;

            connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", sqlIP, sqlName, sqlSA, sqlSAP);

            // Copying the database name into txtInsertTable marks that validation passed; both
            // upgrade buttons refuse to run while this box is blank.
            this.txtInsertTable.Text = this.cmbSerTable.Text;

            return true;
        }

        private void btnSQLinput_Click(object sender, EventArgs e)
        {

            // The SQL-upgrade tab is only shown after SJSQL succeeds, so its buttons start out
            // with a validated connection string.
            if (!SJSQL())
            {
                return;
            }
            this.tabMain.SelectedTab = this.tabSQLInput;
            this.tabMain_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 这个按钮的升级 是根据之前升级数据库的节点，只升级更高版本的数据库。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsertSql_Click(object sender, EventArgs e)
        {
            // A blank txtInsertTable means SJSQL has not completed for any account in this
            // session.
            if (string.IsNullOrWhiteSpace(this.txtInsertTable.Text))
            {
                UtilityMessage_doMsg(false, "数据库名称在【账套配置】选择，需要升级数据库，请先选择账套");
                return;
            }
            // An existing connetionStr from the last SJSQL call is reused as is. It is rebuilt
            // from the current text boxes, in the same format, only when it is empty.
            if (string.IsNullOrWhiteSpace(connetionStr))
            {
                string sqlIP = this.txtSvrIp.Text;
                string sqlName = this.cmbSerTable.Text;
                string sqlSA = this.txtSvrUser.Text;
                string sqlSAP = this.txtSvrPwd.Text;
                connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", sqlIP, sqlName, sqlSA, sqlSAP);
            }
            // The folder path is read on the UI thread and captured, so the worker thread does not
            // read the text box itself.
            string finalNameAddr = this.txtFinalNameAddr.Text;
            // The upgrade runs on a separate thread so the window stays responsive during long
            // script runs. UpdateSql marshals its own control access back through Invoke.
            Thread th = new Thread(() => { UpdateSql(finalNameAddr, connetionStr); });
            th.Start();
            th.IsBackground = true;
        }

        /// <summary>
        /// 这个按钮的升级 是从头进行的升级。 会重建表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewSql_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtInsertTable.Text))
            {
                UtilityMessage_doMsg(false, "数据库名称在【账套配置】选择，需要升级数据库，请先选择账套");
                return;
            }
            if (MessageBox.Show("是否重头开始升级数据库？如此做会重新创建表，初始化数据数据，现有的关于移动助手的数据会因为重新建表被清除。如无必要，请点击按钮【否】关闭提示，并在本界面点击【从上次节点升级最新版数据库】 按钮进行数据库升级",
                "移动开单", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }
            // This reset is the only functional difference from btnInsertSql besides the
            // confirmation prompt. The picker value, 1970-01-01 00:00:00, is the cutoff date
            // UpdateSql passes to GetUpdateList.
            this.dateTimePicker1.Text = new DateTime(1970, 1, 1).ToString("yyyy-MM-dd HH:mm:ss");
            // The connection string falls back to the text boxes exactly as in btnInsertSql.
            if (string.IsNullOrWhiteSpace(connetionStr))
            {
                string sqlIP = this.txtSvrIp.Text;
                string sqlName = this.cmbSerTable.Text;
                string sqlSA = this.txtSvrUser.Text;
                string sqlSAP = this.txtSvrPwd.Text;
                connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=150", sqlIP, sqlName, sqlSA, sqlSAP);
            }
            string finalNameAddr = this.txtFinalNameAddr.Text;
            Thread th = new Thread(() => { UpdateSql(finalNameAddr, connetionStr); });
            th.Start();
            th.IsBackground = true;
        }

        /// <summary>
        /// 获取待升级的SQL文件列表并执行升级
        /// </summary>
        /// <param name="path"></param>
        /// <param name="strConnnertion"></param>
        public void UpdateSql(string path, string strConnnertion)
        {
            // lastDbVer is handed to SJSQLXieRu still empty; that method computes the real value
            // itself.
            string dbVer = string.Empty;
            string lastDbVer = string.Empty;
            string errorMsg = "";
            try
            {
                // This method runs on a worker thread, so the cursor change and the picker read go
                // through Invoke onto the UI thread.
                this.Invoke(new MethodInvoker(() => { this.Cursor = Cursors.WaitCursor; }));
                // The picker text is read once at the start, so changing the picker during a run
                // has no effect on that run.
                string pickerText = (string)this.Invoke(new Func<string>(() => this.dateTimePicker1.Text));
                UtilityMessage_doMsg(true, "正在升级数据库，请等待......");
                // GetDBVer returns the version currently recorded in the database for
                // ConfigNameType. Any non-empty errorMsg aborts the run before any script
                // executes.
                dbVer = FrmConfig.GetDBVer(ConfigNameType, strConnnertion, path, out errorMsg);

                if (!string.IsNullOrWhiteSpace(errorMsg))
                {
                    UtilityMessage_doMsg(false, "升级数据库错误：" + errorMsg);
                    return;
                }
                // An empty picker would make Convert.ToDateTime fail, so it is rejected here with
                // a message.
                if (string.IsNullOrWhiteSpace(pickerText))
                {
                    UtilityMessage_doMsg(false, "更改升级时间为空，请设置");
                    return;
                }
                //比较文件版本号和数据库版本号
                List<FileItem> list = new FrmConfig().GetUpdateList(Convert.ToDateTime(pickerText), Path.Combine(path, "SQLScript"), dbVer);
                // GetUpdateList compares the script folders under SQLScript against dbVer and the
                // cutoff date. An empty result means the database is already current, and the
                // status label is set to the up-to-date text.
                if (list.Count == 0)
                {
                    UtilityMessage_doMsg(false, "没有数据库脚本可以升级，请忽略");
                    if (lbStatus.InvokeRequired)
                    {
                        lbStatus.Invoke(new MethodInvoker(() =>
                        {
                            lbStatus.Text = "最新";
                        }));
                    }
                    else
                    {
                        this.lbStatus.Text = "最新";
                    }

                    return;
                }
                // Execution and the version update happen in SJSQLXieRu. Its own catch reports its
                // errors, so they do not reach the catch below.
                SJSQLXieRu(list, strConnnertion, dbVer, lastDbVer);
            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, "升级数据库错误：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // The cursor is restored on the UI thread on every exit path, including the early
                // returns above.
                this.Invoke(new MethodInvoker(() => { this.Cursor = Cursors.Default; }));
            }
        }

        /// <summary>
        /// Executes the SQL scripts of each folder in list, in list order, keeping only those meant
        /// for the current ConfigNameType. It then writes the name of the last folder back as the
        /// database version. A failing script with an error message aborts before the version is
        /// written, so the next incremental run retries from the old version.
        /// </summary>
        public void SJSQLXieRu(List<FileItem> list, string strConnnertion, string dbVer, string lastDbVer)
        {
            string errorMsg = string.Empty;
            try
            {
                string type = "1";
                // type is filled by GetHXDBVer using a fixed version marker; the initial "1" is
                // overwritten. Android scripts below run only when type equals "1".
                type = FrmConfig.GetHXDBVer(ConfigNameType, strConnnertion, "Ver.200604.1400", out errorMsg);

                //write in to sql for every file
                foreach (FileItem file in list)
                {
                    // Each folder gets a fresh dictionary, so its scripts are all read before any
                    // of them run.
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    string strSQL = string.Empty;
                    // Folders that GetFileItems reports as empty are skipped without error.
                    List<FileItem> items = (new FrmConfig()).GetFileItems(file.FullName);
                    if (items == null || items.Count <= 0) continue;
                    foreach (FileItem item in items)
                    {
                        // All comparisons are case-insensitive substring checks. A file that
                        // matches none of these six service names is not filtered here and runs
                        // for every account type.
                        if (item.Name.ToLower().Contains("BWV10Service.sql".ToLower())
                            || item.Name.ToLower().Contains("BWV6Service.sql".ToLower())
                            || item.Name.ToLower().Contains("BWZMService.sql".ToLower())
                            || item.Name.ToLower().Contains("BWZYService.sql".ToLower())
                            || item.Name.ToLower().Contains("BWFZZMService.sql".ToLower())
                            || item.Name.ToLower().Contains("BWV6FZService.sql".ToLower())
                            )
                        {
                            // The checks run in a fixed order. For example, with ConfigNameType
                            // "BWZYService", "BWZMService.sql" passes this branch.
                            // "BWZYService.sql" reaches the final else branch and passes because
                            // its lower-cased name equals "bwzyservice.sql".
                            if (item.Name.ToLower().Contains("BWZMService.sql".ToLower()))
                            {
                                if (ConfigNameType != "BWZMService" && ConfigNameType != "BWZYService")
                                {
                                    continue;
                                }
                            }
                            else if (item.Name.ToLower().Contains("BWFZZMService.sql".ToLower()))
                            {
                                if (ConfigNameType != "BWFZZMService")
                                {
                                    continue;
                                }
                            }
                            else if (item.Name.ToLower().Contains("BWV10Service.sql".ToLower()))
                            {
                                if (ConfigNameType != "BWV10Service")
                                    continue;
                            }
                            else if (item.Name.ToLower().Contains("BWV6FZService.sql".ToLower()))
                            {
                                if (ConfigNameType != "BWV6FZService")
                                    continue;
                            }
                            else
                            {
                                // The fallback branch covers BWV6Service.sql and BWZYService.sql
                                // and requires an exact name match. A file with a prefix before
                                // the service name is therefore skipped here, whereas the branches
                                // above only need the name to contain it.
                                if ((ConfigNameType + ".sql").ToLower() != item.Name.ToLower())
                                {
                                    continue;
                                }
                            }
                        }

                        //这里要确保android的脚本由指定数据库类型执行
                        if (item.Name.ToLower().Contains("BWAndroidService.sql".ToLower()))
                        {
                            // Because this is a substring test, a prefixed file such as
                            // "pos_v_limit_BWAndroidService.sql" is also limited to the ZM, ZY and
                            // FZZM types.
                            if (ConfigNameType != "BWZMService"
                                && ConfigNameType != "BWZYService"
                                && ConfigNameType != "BWFZZMService"
                                )
                            {
                                continue;
                            }
                            // An allowed Android script is still skipped unless GetHXDBVer
                            // returned "1".
                            if (type != "1")
                            {
                                continue;
                            }
                        }

                        Log.WriteDebug("升级SQL名称：" + item.Name);
                        // The V6 Android script runs only for V6 accounts. Because this check
                        // comes after the debug log line, skipped V6 Android scripts still appear
                        // in the log.
                        if (item.Name.ToLower().Contains("BWAndroidV6.sql".ToLower()) && ConfigNameType != "BWV6Service")
                        {
                            continue;
                        }
                        UtilityMessage_doMsg(true, "正在读取[" + file.Name + "]=>[" + item.Name + "]文件");
                        // Encoding.Default reads the script with the system's ANSI code page, so
                        // scripts saved in other encodings may read incorrectly.
                        using (StreamReader sr = new StreamReader(item.FullName, Encoding.Default))
                        {
                            strSQL = sr.ReadToEnd();

                            // When IsShiTu reports that pos_v_limit already exists, every
                            // lowercase "create" in the script becomes "ALTER" so the view is
                            // redefined instead of created. String.Replace is case-sensitive, so
                            // uppercase "CREATE" is left unchanged.
                            if (item.Name.ToLower().Contains("pos_v_limit_BWAndroidService.sql".ToLower()))
                            {
                                // If the check fails with an error, a message is shown but the
                                // unmodified script is still queued and the run continues.
                                if (!FrmConfig.IsShiTu(strConnnertion, "pos_v_limit", out errorMsg))
                                {
                                    if (!string.IsNullOrWhiteSpace(errorMsg))
                                    {
                                        UtilityMessage_doMsg(true, "升级文件[" + file.Name + "=>" + item.Name + "]失败,目录[" + file.FullName + "]，请手动执行该脚本,其他文件继续。失败原因：" + errorMsg);
                                    }
                                }
                                else
                                    strSQL = strSQL.Replace("create", "ALTER");
                            }
                            // Keys are file names. A repeated name would make Add throw, and the
                            // outer catch would report it before anything in this folder had run.
                            dic.Add(item.Name, strSQL);
                        }
                    }

                    // A folder whose scripts were all filtered out is skipped and runs nothing.
                    if (dic == null || dic.Count <= 0)
                    {
                        continue;
                    }
                    //异常文件为一个文件，取消数据更新
                    foreach (KeyValuePair<string, string> kvp in dic)
                    {
                        // Scripts run one at a time, each through InsertSQLDbvar. Earlier
                        // successful scripts are not rolled back when a later one fails.
                        UtilityMessage_doMsg(true, "正在升级[" + file.Name + "]=>[" + kvp.Key + "]文件");
                        if (!FrmConfig.InsertSQLDbvar(strConnnertion, kvp.Value, out errorMsg))
                        {
                            Log.WriteLog(this.GetType(), "升级[" + file.FullName + "\\" + kvp.Key + "]文件脚本错误:" + errorMsg);
                            // A failure that comes with an error message stops the whole upgrade,
                            // leaving the version unchanged. A failure without a message is only
                            // logged, and the loop continues.
                            if (!string.IsNullOrWhiteSpace(errorMsg))
                            {
                                UtilityMessage_doMsg(true, "升级文件[" + file.FullName + "\\" + kvp.Key + "]失败，请手动执行该脚本。失败原因：" + errorMsg);
                                return;
                            }
                        }
                    }
                }
                // The new version is the Name of the last list entry. The list order from
                // GetUpdateList therefore decides which version gets stored.
                lastDbVer = list.Last().Name;

                //更新数据库信息
                if (!FrmConfig.UpdateDBVer(ConfigNameType, strConnnertion, lastDbVer, out errorMsg))
                {
                    // If the version write fails, the scripts have already run; the stored version
                    // stays at its old value, so the next incremental run will pick up the same
                    // folders again.
                    UtilityMessage_doMsg(false, "升级数据库错误：更新数据库版本失败 " + errorMsg);
                    return;
                }

                // The 2018-12-21 value only fills the "previous version" text in the message below
                // when no version was recorded; it is not written to the database.
                if (string.IsNullOrWhiteSpace(dbVer))
                {
                    dbVer = "2018-12-21 00:00:00";
                }
                UtilityMessage_doMsg(true, "上次数据库版本【" + dbVer + "】，本次数据库版本【" + lastDbVer + "】文件");
                UtilityMessage_doMsg(true, "数据库升级完成");
                // This method normally runs on the worker thread, so the label is updated through
                // Invoke. The direct branch covers a call from the UI thread.
                if (lbStatus.InvokeRequired)
                {
                    lbStatus.Invoke(new MethodInvoker(() =>
                    {
                        lbStatus.Text = "最新";
                    }));
                }
                else
                {
                    this.lbStatus.Text = "最新";
                }


            }
            catch (Exception ex)
            {
                UtilityMessage_doMsg(false, "升级数据库错误：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #endregion
    }
}
