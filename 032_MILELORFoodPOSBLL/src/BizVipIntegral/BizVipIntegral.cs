/*
 * Queries gift-exchange records from the cloud service through AliSrvProxy. It builds a fresh
 * query parameter that combines the caller's date range and integral sum with the terminal's
 * softid, POS menu and branch number from SysParam. Errors are caught, logged and returned inside
 * the result rather than thrown.
 */
using System;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Food.Model.VipIntegralExChange;
namespace MILELOR.Food.POS.BLL.BizVipIntegral
{
    /// <summary>
    /// 礼品兑换
    /// </summary>
    public class BizVipIntegral
    {
        #region 查询对应兑换活动礼品
        /// <summary>
        /// 用于查询 礼品兑换表 
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<pos_giftParam> GetListVipPos_gift(pos_giftParam QueryParam)
        {
            PageQueryResult<pos_giftParam> wRet = new PageQueryResult<pos_giftParam>();

            pos_giftParam wParam = new pos_giftParam();

            try
            {
                // Only date_start, date_end and integral_Sum are taken from QueryParam, and its
                // other fields are not sent. The request always goes through AliSrvProxy, with no
                // check of SysParam.IsCloudModel.
                wParam.bizType = BizType.Query;
                wParam.softid = SysParam.softId;
                wParam.date_start = QueryParam.date_start;
                wParam.date_end = QueryParam.date_end;
                wParam.integral_Sum = QueryParam.integral_Sum;
                wParam.pos_menu = SysParam.PosMenu;
                wParam.branch_no = SysParam.BranchNo;


                #region 销售订单调用云端接口

                wRet = AliSrvProxy.WebRequestQuery<pos_giftParam>(pubQueryModel.VipGift, wParam);

                #endregion
            }
            catch (Exception ex)
            {
                // If the proxy call throws, wRet is still the empty result created above, so the
                // caller receives bResult false and the exception message after it is written to
                // both Log and BizLog.
                wRet.bResult = false;
                wRet.errMsg = ex.Message;
                Log.WriteLog(typeof(BizVipIntegral), ex);

                BizLog.WriteLog(typeof(BizVipIntegral), ex, null);
            }

            return wRet;
        }
        #endregion

        #region  Insert礼品
        /// <summary>
        /// 用于添加礼品兑换表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(pos_giftParam param)
        {
            BizResult wRet = new BizResult();

            return wRet;
        }
        #endregion
    }
}
