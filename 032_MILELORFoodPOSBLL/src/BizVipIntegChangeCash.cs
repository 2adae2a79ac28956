/*
 * Queries member points-for-cash exchange records by sending the caller's filter, stamped with
 * softId and bizType Param5, to pubQueryModel.MethodRule4 through AliSrvProxy; an exception comes
 * back as a result with bResult false and its message in errMsg.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 后台业务—会员积分兑换现金
    /// </summary>
    public class BizVipIntegChangeCash
    {
        /// <summary>
        /// 根据查询条件，获取会员积分兑换现金列表列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<vip_retuParam> Select(vip_retuParam param)
        {
            PageQueryResult<vip_retuParam> list = new PageQueryResult<vip_retuParam>();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.Param5;
                list = AliSrvProxy.WebRequestQuery<vip_retuParam>(pubQueryModel.MethodRule4, param);
            }
            catch (Exception ex)
            {
                list.bResult = false;
                list.errMsg = ex.Message;
            }
            return list;
        }
    }
}
