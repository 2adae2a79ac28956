// Stand-in for the SF member platform's member lookup (三方会员平台 会员查询), which 042's
// FrmInputSFVipNo asks by the member's phone or card number: the platform can't be reached here,
// so no member is found and the lookup is only written to the log.
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public static class BizVipInfoSFQuery
    {
        /// <summary>
        /// 三方会员查询: the member of that phone or card number; null when there is none.
        /// </summary>
        public static SFVipInfo GetSFVipInfo(this BizVipInfo bizVipInfo, string key)
        {
            Log.WriteLog(typeof(BizVipInfoSFQuery), string.Format("三方会员平台不可用，会员未查询：{0}", key));
            return null;
        }
    }
}
