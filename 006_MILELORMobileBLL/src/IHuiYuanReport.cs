using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IHuiYuanReport
    {
        /// <summary>
        /// 获取会员储值统计
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelVipStoredReport(VipStoredParam param);
    }
}
