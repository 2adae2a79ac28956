/*
 * Copies the login result into the static SysPara settings and then fills the payment settings
 * from the stored pay setup. SetParamAfterLogin runs SetParamForVPay last because that method
 * reads SysPara.BranchNo, which is set here, to decide isPayHq and to look up the branch name.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.Pub.Common
{
    public static class ParamHelper
    {
        /// <summary>
        /// 登录后设置参数
        /// </summary>
        /// <param name="loginRet"></param>
        /// <param name="userInfo"></param>
        public static void SetParamAfterLogin(LoginUserResult loginRet, UserInfo userInfo)
        {
            string operId = loginRet.operid;
            string branchNo = loginRet.sBranch_no;
            SysPara.softid = loginRet.softid;
            SysPara.operId = operId;
            // The operator name is looked up by operator id rather than taken from the login
            // result.
            SysPara.operName = BizSysOper.GetSaleManName(operId);
            SysPara.Key = loginRet.sKey;
            SysPara.BranchNo = branchNo;
            SysPara.sGrant = loginRet.sGrant;
            SysPara.sGrantValue = loginRet.sGrantValue;
            // Without user info the previously stored password is left unchanged.
            if (userInfo != null)
            {
                SysPara.Pwd = userInfo.sUserPwd;
            }
            // The pay code and its count are reset to empty and zero on every login.
            SysPara.PayCode = string.Empty;
            SysPara.PayCodeCount = 0;
            //设置支付参数
            SetupPayInfo payInfo = BizPay.GetPayInfo();

            SetParamForVPay(payInfo);
        }
        /// <summary>
        /// 设置支付参数
        /// </summary>
        /// <param name="payInfo"></param>
        public static void SetParamForVPay(SetupPayInfo payInfo)
        {
            SysPara.VPayInfo = payInfo;
            // Branch "0000" is always treated as paying through head office; any other branch
            // reads the IsPayHq system setting, where only "1" gives true.
            if (SysPara.BranchNo == "0000")
            {
                SysPara.isPayHq = true;
            }
            else
            {
                SysPara.isPayHq = BizSystem.GetValue(SysIds.IsPayHq, false) == "1";
            }
            SysPara.VPayPlatId = new BwPay().VpayGetPlatID();
            SysPara.BranchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
        }
    }
}
