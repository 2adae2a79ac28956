using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 会员欠款结算 (042 FrmVipDebtSettle)
    /// </summary>
    public class BizVipDebtSettle
    {
        /// <summary>
        /// 获取会员未结清赊账: asks the member service as BizVipInfo.SelectVipDebt does; on
        /// success the service's own Result is handed back (oResult holds the JSON list of
        /// rp_vipdebtResult).
        /// </summary>
        public Result GetUnsettledVipDebt(rp_vipdebtParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取会员未结清赊账失败";
            try
            {
                param.softid = SysPara.softid;
                string json = JsonHelp.ToString<rp_vipdebtParam>(param);
                string sjson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(sjson);
                result = PosProxy.NetRequest(Condition.获取会员未结清赊账, sjson, md5, SysPara.Key);
                if (result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                }
                else
                {
                    result.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVipDebtSettle), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
