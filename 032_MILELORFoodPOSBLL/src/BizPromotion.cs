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
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<PromotionModel>(pubQueryModel.promotion, inParam);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PromotionModel>(pubQueryModel.promotion, inParam);
                }
                // This returns whatever Result the proxy gives, which may be null when the query
                // fails without throwing.
                return result.Result;
            }
            catch (Exception exx)
            {
                // The error is written into a local result that is then discarded. The caller only
                // gets null and cannot tell a failure from having no promotion.
                result.bResult = false;
                result.errMsg = exx.Message;
                return null;
            }
        }
    }
}
