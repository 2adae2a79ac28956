/*
 * Decides whether a POS action goes down the WMVip membership path and, if so, carries it out.
 * IsWebRequest returns false whenever StaticModel.IsWMVip is off; otherwise it returns true for
 * eleven listed actions. WebRequest implements only SaleWMVipPayment and vipflow, and
 * WebRequestQuery implements only VipInfo. The other listed actions come back as failed results
 * with a not-implemented message. Each handler accepts one specific business type and casts param
 * to a concrete parameter class. Both entry points log every failed result together with the
 * serialized parameters.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.Service.WMVIP;
using MILELOR.Utility;
using MILELOR.Food.POS.ServiceModel;
using MILELOR.Food.POS.ServiceModel.WMVIP;

namespace MILELOR.Food.POS.Service.ConvertHelper
{
    /// <summary>
    /// Sever 微盟会员实现
    /// </summary>
    public class WMVipConvertHelper : BaseConvertHelper
    {
        public static bool IsWebRequest(pubQueryModel action, IParam param)
        {
            // While the WMVip mode flag is off, no action is routed here, whatever its value.
            if (!StaticModel.IsWMVip)
                return false;

            switch (action)
            {
                case pubQueryModel.SaleWMVipIntegralCompute:
                case pubQueryModel.SaleWMVipPayment:
                case pubQueryModel.SaleWMVipPaymentShow:
                case pubQueryModel.SaleWMVipIntegralComputeShow:
                case pubQueryModel.SaleWMVipIntegralUse:
                case pubQueryModel.VipChargeWMVip:
                case pubQueryModel.SaleDishInfos:
                case pubQueryModel.VipInfo:
                case pubQueryModel.vipflow:
                case pubQueryModel.SaleRefundWMVipPayment:
                case pubQueryModel.SaleRefundWMVipIntegralCompute:
                    // These actions are claimed even though only three of them have handlers; the
                    // rest reach the not-implemented default branch.
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 微盟会员接口
        /// </summary>
        /// <param name="action"></param>
        /// <param name="param"></param>
        public static BizResult WebRequest(pubQueryModel action, IParam param)
        {
            // The default BizResult is replaced by the handler's result for handled actions and is
            // filled with the error text otherwise.
            BizResult res = new BizResult();

            switch (action)
            {
                case pubQueryModel.SaleWMVipPayment:
                    res = VipPay(param);
                    break;
                case pubQueryModel.vipflow:
                    res = VipFlow(param);
                    break;
                default:
                    res.bResult = false;
                    res.errMsg = "微盟会员未实现此功能！";
                    res.sErrMsg = "微盟会员未实现此功能！";
                    break;
            }

            // Logging covers both the not-implemented branch and failures returned by the
            // handlers, and the whole param is written out as JSON.
            if (!res.bResult) Log.WriteLog(typeof(WMVipConvertHelper), "微盟会员错误：参数：" + JsonHelp.ToString(param) + " 错误：" + res.errMsg);

            return res;
        }

        /// <summary>
        /// 微盟会员查询接口
        /// </summary>
        /// <param name="action"></param>
        /// <param name="param"></param>
        public static PageQueryResult<T> WebRequestQuery<T>(pubQueryModel action, IParam param) where T : class
        {
            // This mirrors WebRequest but produces a paged result, so only query-type actions
            // belong here.
            PageQueryResult<T> res = new PageQueryResult<T>();

            switch (action)
            {
                case pubQueryModel.VipInfo:
                    res = VipInfo<T>(param);
                    break;
                default:
                    res.bResult = false;
                    res.errMsg = "微盟会员未实现此功能！";
                    res.sErrMsg = "微盟会员未实现此功能！";
                    break;
            }

            if (!res.bResult) Log.WriteLog(typeof(WMVipConvertHelper), "微盟会员错误：参数：" + JsonHelp.ToString(param) + " 错误：" + res.errMsg);

            return res;
        }

        /// <summary>
        /// 微盟会员付款
        /// </summary>
        private static BizResult VipPay(IParam param)
        {
            // Only the PosWMVipPayment business type is served; the cast assumes param really is a
            // PosSaleParam and throws InvalidCastException otherwise.
            if (param.bizType == BizType.PosWMVipPayment)
            {
                // The service reply is turned into a BizResult by the base-class ConvertResult.
                return ConvertResult(WMVipService.VipConsumptionIntegralCompute((PosSaleParam)param));
            }
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "微盟会员未实现此功能！";
            res.sErrMsg = "微盟会员未实现此功能！";
            return res;
        }

        /// <summary>
        /// 会员流水记录
        /// </summary>
        private static BizResult VipFlow(IParam param)
        {
            // Only the POS_Flow business type is served, and param must be a vip_flowParam for the
            // casts below to succeed.
            if (param.bizType == BizType.POS_Flow)
            {
                // vip_no and spare_cash, the latter converted with Utils.ToDecimal, are passed to
                // the client's recharge call.
                return ConvertResult(WMVipClient.VipRecharge(((vip_flowParam)param).vip_no, Utils.ToDecimal(((vip_flowParam)param).spare_cash)));
            }
            BizResult res = new BizResult();
            res.bResult = false;
            res.errMsg = "微盟会员未实现此功能！";
            res.sErrMsg = "微盟会员未实现此功能！";
            return res;
        }

        /// <summary>
        /// 获取微盟会员信息
        /// </summary>
        private static PageQueryResult<T> VipInfo<T>(IParam param) where T : class
        {
            // Member lookup is served only when the business type is POS_Login, using querValue
            // from vip_infoParam as the lookup value.
            if (param.bizType == BizType.POS_Login)
            {
                // The client reply, whose elements are WMVipInfo, is converted into a page result
                // of the caller's element type T.
                return ConvertPageQueryResults<T, WMVipInfo>(WMVipClient.GetVipInfo(((vip_infoParam)param).querValue));
            }
            // A mismatched business type yields a failed page result, which WebRequestQuery then
            // logs.
            PageQueryResult<T> res = new PageQueryResult<T>();
            res.bResult = false;
            res.errMsg = "微盟会员未实现此功能！";
            res.sErrMsg = "微盟会员未实现此功能！";
            return res;
        }
    }
}
