// Stand-in for the SF member platform's points call: the platform can't be reached here, so the
// change is only written to the log and reported as not sent.
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public static class BizVipInfoSF
    {
        /// <summary>
        /// 三方会员积分增减: point points of member id, addReduce "add" or "reduce".
        /// </summary>
        public static bool AddSFIntegral(this BizVipInfo bizVipInfo, string id, decimal point, string addReduce)
        {
            Log.WriteLog(typeof(BizVipInfoSF), string.Format("三方会员平台不可用，积分未{0}：会员{1}，积分{2}", addReduce, id, point));
            return false;
        }
    }
}
