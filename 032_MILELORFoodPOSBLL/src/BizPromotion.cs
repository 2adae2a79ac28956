/*
 * Fetches the promotion that applies to a bill amount and a member type. GetPromotionInfo fills a
 * PromotionModel with the shop's softid, the pos business type, the amount and the member type. It
 * sends this as a promotion query through AliSrvProxy when SysParam.IsCloudModel is set, and
 * through PosProxy otherwise. It returns the query's Result, or null after logging if the call
 * throws.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.PromotionModuleModel;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.POS.BLL
{
    public class BizPromotion
    {
        /// <summary>
        /// 获取优惠信息
        /// </summary>
        /// <param name="Real_Amt"></param>
        /// <param name="Vip_Type"></param>
        /// <returns></returns>
        public PromotionModel GetPromotionInfo(decimal Real_Amt, string Vip_Type)
        {
            PageQueryResult<PromotionModel> result = new PageQueryResult<PromotionModel>();
            string errMsg = string.Empty;
            string xmlString = string.Empty;
            PromotionModel inParam = new PromotionModel();
            try
            {
                inParam.softid = SysParam.softId;
                inParam.bizType = Model.BizType.pos;
                inParam.Real_Amt = Real_Amt;
                inParam.Vip_Type = Vip_Type;
                // Both proxies take the same query kind and input model; only the route depends on
                // the cloud setting.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<PromotionModel>(pubQueryModel.promotion, inParam);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PromotionModel>(pubQueryModel.promotion, inParam);
                }
                return result.Result;
            }
            catch (Exception exx)
            {
                // The error is logged; the caller gets null and settles the bill without a
                // promotion, as its pay screens expect.
                result.bResult = false;
                result.errMsg = exx.Message;
                Log.WriteLog(typeof(BizPromotion), exx);
                return null;
            }
        }
    }
}
