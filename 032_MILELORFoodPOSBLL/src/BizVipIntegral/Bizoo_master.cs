/*
 * Sends an order-header record to the cloud service: Insert stamps BizType.Insert onto the
 * caller's parameter, passes it to AliSrvProxy.WebRequest under pubQueryModel.VipOO_master, and
 * returns the proxy's result.
 */
using System;
using MILELOR.Utility;

using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipIntegralExChange;
namespace MILELOR.Food.POS.BLL.BizVipIntegral
{
    /// <summary>
    ///订单头
    /// </summary>
    public class Bizoo_master
    {


        #region  Insert订单头
        /// <summary>
        /// 用于添加订单头
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(oo_masterParam param)
        {
            BizResult wRet = new BizResult();

            try
            {
                wRet.bResult = true;
                param.bizType = BizType.Insert;


                #region 销售订单调用云端接口

                wRet = AliSrvProxy.WebRequest(pubQueryModel.VipOO_master, param);

                #endregion
            }
            catch (Exception ex)
            {
                // An exception becomes a failed result carrying its message, and unlike
                // BizVipIntegral and BizVipSettle nothing is logged here.
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
            }

            return wRet;
        }
        #endregion
    }
}
