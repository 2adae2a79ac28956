// FrmReLogin (Cloud POS): the reconnect dialog (重新联网) the sale screens open from their
// offline button (019 FrmMainFood/FrmMainMilkTea, 043, 055 FrmMain2, 064 FrmMain family).
// Written from its callers and the logins beside it: it checks that the POS service answers
// (PosProxy.GetSysVer, which sets SysPara.Net) and signs the current operator in again with the
// password kept at login (SysPara.Pwd, already hashed by the login, so it goes to LoginSvr as the sale
// screens' own reconnect does); OK tells the caller the till is online again (it then downloads data).
using System;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmReLogin : FrmBase
    {
        public FrmReLogin()
        {
            InitializeComponent();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                lblMsg.Text = "正在联网...";
                lblMsg.Update();
                PosProxy.GetSysVer();
                if (!SysPara.Net)
                {
                    lblMsg.Text = "网络无法连接，请检查网络";
                    return;
                }
                UserInfo loginInfo = new UserInfo();
                loginInfo.iSoftid = SysPara.softid;
                loginInfo.sUserId = SysPara.operId;
                loginInfo.sUserPwd = SysPara.Pwd;
                loginInfo.sIsfast = "0";
                LoginUserResult result = new BizSysOper().LoginSvr(loginInfo);
                if (!result.bResult)
                {
                    lblMsg.Text = result.errMsg;
                    return;
                }
                SysPara.Key = result.sKey;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                lblMsg.Text = "联网异常";
                Log.WriteLog(typeof(FrmReLogin), ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
