using MILELOR.Cloud.POS.Model;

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
            param.softid = SysPara.softid;
            return new BizVipInfo().VipRequest(Condition.获取会员未结清赊账, param, "获取会员未结清赊账失败");
        }
    }
}
