/*
 * Serves the list of gifts offered for points exchange, reading it through a
 * DalVipIntegralExChange held by each instance. Comand sends both Query and pos_gift_Query to
 * GetListVipPos_gift; other bizType values go to the base class.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipIntegralExChange;
using MILELOR.Food.DAL.ZalmeRia.VipIntegralChange;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL.ZalmeRia.VipIntegralChange
{
    public class BizVipIntegral : IBase<pos_giftParam, BizResult>
    {
        DalVipIntegralExChange DalVipIntegral = new DalVipIntegralExChange();

        /// <summary>
        /// 重写基类的业务的 统一业务调用接口的方法。
        /// 常用于获取指定的某些信息。　
        /// </summary>
        public override object Comand(pos_giftParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.Query:
                case BizType.pos_gift_Query:
                    return GetListVipPos_gift(condition);
                default:
                    return base.Comand(condition);
            }
        }

        /// <summary>
        /// 方法从数据库中获取 需要兑换的 礼品的信息
        /// </summary>
        public PageQueryResult<pos_giftParam> GetListVipPos_gift(pos_giftParam QueryParam)
        {
            PageQueryResult<pos_giftParam> result = new PageQueryResult<pos_giftParam>();
            try
            {
                // The data layer's PageQueryResult replaces the empty one. If the call throws, the
                // empty result is kept with bResult false and the message, and the error is
                // logged.
                result = DalVipIntegral.GetListVipPos_gift(QueryParam);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizVipIntegral), ex);
            }
            return result;
        }

    }

}
