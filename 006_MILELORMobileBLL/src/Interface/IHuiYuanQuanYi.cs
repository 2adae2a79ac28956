/*
 * Declares the abstract contract for automatic member card upgrade and downgrade, taking a
 * VipStoredParam and returning a Result.
 */
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Interface
{
    public abstract class IHuiYuanQuanYi
    {
        /// <summary>
        /// 会员自动升降卡
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result UpVipGiveLqauto(VipStoredParam param);
        
    }
}
