/*
 * Switches the authorization section of the main form between three modes and fills in the lock
 * key and account fields for the selected database. SetAuthorzStatus and the three radio-button
 * handlers set the same groups of controls: the lock-ID row, the password row, the hint labels,
 * whether txtSoftId can be edited, and which one of btnDownReg, btnShouQuan and btnLicense is
 * shown. btnDownReg_Click and GetDogInfo share one key lookup, which checks the database with
 * SSType and FrmConfig.Exec, builds connetionStr and writes the returned key into txtDog1. The
 * softDBName field records which database that key belongs to, so a later call for the same
 * database skips the lookup and reuses the stored connetionStr. btnDownReg_Click then registers an
 * account from that key, and btnLicense_Click imports a licence file for it.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.Frm
{
    public partial class FrmMain : Form
    {
        /// <summary>授权状态: 0：移动设备版，1：经营助手 </summary>
        public void SetAuthorzStatus(string varType)
        {
            // Null, blank or "0" selects the mobile-device layout, "1" selects the
            // business-assistant layout, and any other value falls to the file-licence layout; for
            // example "2" checks rdoWenJian, hides the password row and shows btnLicense.
            if (string.IsNullOrWhiteSpace(varType) || varType == "0")
            {
                rdoYiDong.Checked = true;
                rdoJingYing.Checked = false;
                rdoWenJian.Checked = false;
                //云狗设备ID
                lbYS.Visible = false;
                txtDog1.Visible = false;
                //授权ID
                txtSoftId.ReadOnly = false;
                //授权密码
                lbRegPwd.Visible = true;
                txtLgPwd.Visible = true;
                //提示语
                lbWenJian.Visible = false;
                lbSQShuoMing.Visible = false;
                lbSQShuoMing2.Visible = false;
                lbSQShuoMing3.Visible = false;
                //按钮
                btnDownReg.Visible= false;
                btnShouQuan.Visible=true;
                btnLicense.Visible = false;
            }
            else if(varType =="1")
            {
                rdoYiDong.Checked = false;
                rdoJingYing.Checked = true;
                rdoWenJian.Checked = false;
                //云狗设备ID
                lbYS.Visible = true;
                txtDog1.Visible = true;
                //授权ID
                txtSoftId.ReadOnly = false;
                //授权密码
                lbRegPwd.Visible =true;
                txtLgPwd.Visible = true;
                //提示语
                lbWenJian.Visible = false;
                lbSQShuoMing.Visible = true;
                lbSQShuoMing2.Visible = true;
                lbSQShuoMing3.Visible = true;
                //按钮
                btnDownReg.Visible = true;
                btnShouQuan.Visible = false;
                btnLicense.Visible = false;
                // Update repaints the two newly shown controls at once, before the method returns,
                // instead of waiting for the next paint message.
                lbYS.Update();
                txtDog1.Update();
            }
            else
            {
                rdoYiDong.Checked = false;
                rdoJingYing.Checked = false;
                rdoWenJian.Checked = true;
                //云狗设备ID
                lbYS.Visible = true;
                txtDog1.Visible = true;
                //授权ID
                lbSQShuoMing.Visible = true;
                // In file mode txtSoftId is read-only because btnLicense_Click fills it with the
                // lock key after a successful import.
                txtSoftId.ReadOnly = true;
                //授权密码
                lbWenJian.Visible = true;
                lbRegPwd.Visible = false;
                txtLgPwd.Visible = false;
                //提示语
                lbSQShuoMing.Visible = false;
                lbSQShuoMing2.Visible = false;
                lbSQShuoMing3.Visible = false;
                //按钮
                btnDownReg.Visible = false;
                btnShouQuan.Visible = false;
                btnLicense.Visible = true;
            }
        }

        /// <summary>一键注册经营助手</summary>
        private void btnDownReg_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor and overlay are set inside the try, so the finally block
                // restores both even on the early returns below.
                this.Cursor = Cursors.WaitCursor;
                ShowOpaqueLayer();

                //获取加密狗信息
                if (string.IsNullOrWhiteSpace(txtDog1.Text) || softDBName != cmbSerTable.Text.Trim())
                {
                    // The lookup runs when no key is shown yet or when the database now in
                    // cmbSerTable differs from softDBName; for example, a key fetched for database
                    // A is fetched again after the user picks B.
                    UtilityMessage_doMsg(true, "开始获取加密狗信息...");
                    bool isv6Business = false;
                    string tmpMMName = string.Empty;
                    // SSType receives the trimmed, lower-cased database name; a false result stops
                    // here with the list of supported versions, and isv6Business is passed on to
                    // FrmConfig.Exec.
                    bool isY = SSType(cmbSerTable.Text.Trim().ToLower(), out tmpMMName, out isv6Business);

                    if (!isY)
                    {
                        UtilityMessage_doMsg(false, "现支持版本: V6商业,Z7系列，V10商业、专卖、智云，请选择正确的数据库进行操作");
                        return;
                    }
                    string tmpErr = string.Empty;
                    if (!FrmConfig.Exec(isv6Business, txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text, out tmpErr))
                    {
                        UtilityMessage_doMsg(false, tmpErr);
                        return;
                    }
                    // softDBName is updated after FrmConfig.Exec succeeds but before the key
                    // lookup; if the lookup then fails, txtDog1 is still empty, so the next call
                    // retries anyway.
                    softDBName = cmbSerTable.Text.Trim();
                    string ser_server = txtSvrIp.Text;
                    string ser_database = cmbSerTable.Text;
                    string ser_uid = txtSvrUser.Text;
                    string ser_pwd = txtSvrPwd.Text;
                    // The connection string is kept in the field so that calls which skip the
                    // lookup, including the registration below, reuse it; the 10-second connect
                    // timeout bounds how long the overlay stays up on an unreachable server.
                    connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=10", ser_server, ser_database, ser_uid, ser_pwd);
                    MILELOR.Mobile.Model.Result result = new DBCommonBLL().CheckServiceSiteReturn(connetionStr);
                    if (result.bResult)
                    {
                        //获取客户端设备唯一编号
                        txtDog1.Text = UtilityHandler.ToStringEx(result.key);
                        UtilityMessage_doMsg(true, "获取信息完毕...");
                    }
                    else
                    {
                        // Returning here skips registration entirely; the finally block still
                        // removes the overlay.
                        UtilityMessage_doMsg(false, "未获取到加密狗信息，请检查后台软件服务是否注册绑定了加密狗服务...");
                        return;
                    }
                }

                string lg_bizId = string.Empty;
                string lg_mess = string.Empty;
                string lg_appId = string.Empty;
                string lg_appToken = string.Empty;
                string lg_appPwd = string.Empty;

                UtilityMessage_doMsg(true, "开始注册账号...");
                // Registration uses connetionStr, the key in txtDog1 and the database name, and
                // hands back a message plus the new application ID and password through out
                // parameters.
                new TalvoVanService().GetWeiServiceSetup(connetionStr, txtDog1.Text, cmbSerTable.Text, out lg_mess, out lg_bizId, out lg_appId, out lg_appToken, out lg_appPwd);
                // Each field is overwritten only when the service returned a non-blank value, so
                // an empty result keeps what was already typed.
                if (!string.IsNullOrWhiteSpace(lg_appId)) txtSoftId.Text = lg_appId;
                if (!string.IsNullOrWhiteSpace(lg_appPwd)) txtLgPwd.Text = lg_appPwd;

                if (!string.IsNullOrWhiteSpace(lg_mess))
                {
                    // When the message says it has been copied to the clipboard, the whole message
                    // text is placed there before it is shown.
                    if (lg_mess.Contains("已复制到剪切板")) Clipboard.SetDataObject(lg_mess);
                    UtilityMessage_doMsg(true, lg_mess);
                }
            }
            catch (Exception eEx)
            {
                // Exceptions are written to the log under the TalvoVanService type and are not shown
                // in a dialog.
                Log.WriteLog(typeof(TalvoVanService), "一键注册经营助手错误提示：");
                Log.WriteLog(typeof(TalvoVanService), eEx.ToString());
            }
            finally
            {
                // The overlay and cursor are restored here for success, early return and exception
                // alike.
                HideOpaqueLayer();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 返回系统账套管理
        /// </summary>
        private void btnRetunAll_Click(object sender, EventArgs e)
        {
            // The handler is called directly so its refresh runs even when tabZhangTao was already
            // selected and WinForms raises no index-change event for the assignment.
            tabMain.SelectedTab = tabZhangTao;
            tabMain_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// 返回账套管理
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Same behaviour as btnRetunAll_Click: select tabZhangTao, then run the tab-change
            // handler directly.
            tabMain.SelectedTab = tabZhangTao;
            tabMain_SelectedIndexChanged(null, null);
        }

        /// <summary>
        ///授权类型
        /// </summary>
        private void rdoYiDong_CheckedChanged(object sender, EventArgs e)
        {
            // The control settings match the "0" branch of SetAuthorzStatus; in addition this
            // handler swaps the two panels so plYiDong is the one shown.
            plJingYing.Visible = false;
            plYiDong.Visible = true;
            //云狗设备ID
            lbYS.Visible = false;
            txtDog1.Visible = false;
            //授权ID
            txtSoftId.ReadOnly = false;
            //授权密码
            lbRegPwd.Visible = true;
            txtLgPwd.Visible = true;
            //提示语
            lbWenJian.Visible = false;
            lbSQShuoMing.Visible = false;
            lbSQShuoMing2.Visible = false;
            lbSQShuoMing3.Visible = false;
            //按钮
            btnDownReg.Visible = false;
            btnShouQuan.Visible = true;
            btnLicense.Visible = false;
        }

        /// <summary>
        ///授权类型
        /// </summary>
        private void rdoJingYing_CheckedChanged(object sender, EventArgs e)
        {
            // Matches the "1" branch of SetAuthorzStatus and also shows plJingYing in place of
            // plYiDong.
            plJingYing.Visible = true;
            plYiDong.Visible = false;
            //云狗设备ID
            lbYS.Visible = true;
            txtDog1.Visible = true;
            //授权ID
            txtSoftId.ReadOnly = false;
            //授权密码
            lbRegPwd.Visible = true;
            txtLgPwd.Visible = true;
            //提示语
            lbWenJian.Visible = false;
            lbSQShuoMing.Visible = true;
            lbSQShuoMing2.Visible = true;
            lbSQShuoMing3.Visible = true;
            //按钮
            btnDownReg.Visible = true;
            btnShouQuan.Visible = false;
            btnLicense.Visible = false;
            lbYS.Update();
            txtDog1.Update();
            // Fetching the key here fills txtDog1 as soon as this mode is chosen, so
            // btnDownReg_Click can usually skip its own lookup.
            GetDogInfo();
        }

        /// <summary>
        ///授权类型
        /// </summary>
        private void rdoWenJian_CheckedChanged(object sender, EventArgs e)
        {
            //云狗设备ID
            lbYS.Visible = true;
            // File mode leaves plJingYing and plYiDong as they were; only the controls inside them
            // change.
            txtDog1.Visible = true;
            //授权ID
            lbSQShuoMing.Visible = true;
            txtSoftId.ReadOnly = true;
            //授权密码
            lbWenJian.Visible = true;
            lbRegPwd.Visible = false;
            txtLgPwd.Visible = false;              
            //提示语
            lbSQShuoMing.Visible = false;
            lbSQShuoMing2.Visible = false;
            lbSQShuoMing3.Visible = false;
            //按钮
            btnDownReg.Visible = false;
            btnShouQuan.Visible = false;
            btnLicense.Visible = true;
            //刷新
            lbYS.Update();
            txtDog1.Update();
            // The key is fetched on entering file mode so that btnLicense_Click already has it for
            // the import.
            GetDogInfo();
        }

        /// <summary>获取狗信息 </summary>
        public void GetDogInfo()
        {
            // Same lookup as in btnDownReg_Click, with the same skip rule on txtDog1 and
            // softDBName; an exception ends the method without a message, and only the finally
            // block runs.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ShowOpaqueLayer();

                //获取加密狗信息
                if (string.IsNullOrWhiteSpace(txtDog1.Text) || softDBName != cmbSerTable.Text.Trim())
                {
                    UtilityMessage_doMsg(true, "开始获取加密狗信息...");
                    bool isv6Business = false;
                    string tmpMMName = string.Empty;
                    bool isY = SSType(cmbSerTable.Text.Trim().ToLower(), out tmpMMName, out isv6Business);

                    if (!isY)
                    {
                        UtilityMessage_doMsg(false, "现支持版本: V6商业,Z7系列，V10商业、专卖、智云，请选择正确的数据库进行操作");
                        return;
                    }
                    string tmpErr = string.Empty;
                    if (!FrmConfig.Exec(isv6Business, txtSvrIp.Text, cmbSerTable.Text, txtSvrUser.Text, txtSvrPwd.Text, out tmpErr))
                    {
                        UtilityMessage_doMsg(false, tmpErr);
                        return;
                    }
                    // Recording the database here is what lets btnDownReg_Click and later calls
                    // skip the lookup while cmbSerTable is unchanged.
                    softDBName = cmbSerTable.Text.Trim();
                    string ser_server = txtSvrIp.Text;
                    string ser_database = cmbSerTable.Text;
                    string ser_uid = txtSvrUser.Text;
                    string ser_pwd = txtSvrPwd.Text;
                    connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=10", ser_server, ser_database, ser_uid, ser_pwd);
                    MILELOR.Mobile.Model.Result result = new DBCommonBLL().CheckServiceSiteReturn(connetionStr);
                    if (result.bResult)
                    {
                        //获取客户端设备唯一编号
                        txtDog1.Text = UtilityHandler.ToStringEx(result.key);
                        UtilityMessage_doMsg(true, "获取信息完毕...");
                    }
                    else
                    {
                        UtilityMessage_doMsg(false, "未获取到加密狗信息，请检查后台软件服务是否注册绑定了加密狗服务...");
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                HideOpaqueLayer();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 导入授权文件
        /// </summary>
        private void btnLicense_Click(object sender, EventArgs e)
        {
            // This lookup runs only when txtDog1 is blank; it skips SSType and FrmConfig.Exec,
            // leaves softDBName unchanged and shows no overlay.
            if (string.IsNullOrWhiteSpace(txtDog1.Text))
            {
                string ser_server = txtSvrIp.Text;
                string ser_database = cmbSerTable.Text;
                string ser_uid = txtSvrUser.Text;
                string ser_pwd = txtSvrPwd.Text;
                // connetionStr is rebuilt from the current server fields, which replaces any
                // string stored by an earlier lookup.
                connetionStr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=10", ser_server, ser_database, ser_uid, ser_pwd);
                MILELOR.Mobile.Model.Result result = new DBCommonBLL().CheckServiceSiteReturn(connetionStr);
                if (result.bResult)
                {
                    //获取客户端设备唯一编号
                    txtDog1.Text = UtilityHandler.ToStringEx(result.key);
                    // A successful result can still carry an empty key, so the text is checked
                    // again before importing.
                    if (string.IsNullOrWhiteSpace(txtDog1.Text))
                    {
                        UtilityMessage_doMsg(false, "未获取到云锁（加密狗）信息，请检查后台软件服务是否注册绑定了加密狗服务...");
                        return;
                    }
                }
                else
                {
                    UtilityMessage_doMsg(false, "未获取到云锁（加密狗）信息，请检查后台软件服务是否注册绑定了加密狗服务...");
                    return;
                }
            }
            //导入授权文件
            if (new FrmDataOperation().ImportFile(txtDog1.Text))
            {
                // Only a successful import copies the key into txtSoftId, which is the value shown
                // as the authorization ID in file mode.
                txtSoftId.Text = txtDog1.Text;
            }
        }

        /// <summary>
        /// When called with disposing true, the designer's components container is released first,
        /// then the base Form performs its own cleanup; with disposing false only the base call
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
