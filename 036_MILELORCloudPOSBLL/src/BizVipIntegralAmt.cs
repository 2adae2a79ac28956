using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 积分抵现规则（vip_integralamt）：取当前分部、会员类型今天可用的规则
    /// </summary>
    public class BizVipIntegralAmt
    {
        private DalVipIntegralAmt dal = new DalVipIntegralAmt();

        /// <summary>
        /// 取积分抵现规则：会员有积分，且本单应收不低于规则的最低消费(low_amt)
        /// </summary>
        /// <param name="viptype_no">会员类型</param>
        /// <param name="vip_integral">会员当前积分</param>
        /// <param name="amt">待收金额</param>
        /// <param name="payable">本单应收</param>
        public BizResultPlus<vip_integralamt> GetIntegralRule(string viptype_no, decimal vip_integral, decimal amt, decimal payable)
        {
            BizResultPlus<vip_integralamt> result = new BizResultPlus<vip_integralamt>();
            try
            {
                if (vip_integral <= 0)
                {
                    result.bResult = false;
                    result.errMsg = "会员积分不足，不能积分抵现！";
                    return result;
                }
                List<vip_integralamt> rules = dal.GetVipIntegralAmt(SysPara.softid, SysPara.BranchNo, viptype_no);
                result.Lst = rules.Where(r => r.low_amt <= payable).ToList();
                if (result.Lst.Count == 0)
                {
                    result.bResult = false;
                    result.errMsg = "没有可用的积分抵现规则！";
                    return result;
                }
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipIntegralAmt), ex);
            }
            return result;
        }
    }
}
