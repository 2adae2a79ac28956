/*
 * Fetches reserve-fund issue records by sending the caller's vip_sparegive, stamped with bizType
 * Param5 and softId, to pubQueryModel.Method12 through AliSrvProxy; an exception is returned as a
 * result with bResult false and its message.
 */
using System;
using System.Security.Cryptography;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 后台业务—备用金发放
    /// </summary>
    public class BizVipSpareGive
    {
        /// <summary>
        /// 获取备用金发放信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<vip_sparegive> GetSpareGive(vip_sparegive param)
        {
            PageQueryResult<vip_sparegive> list = new PageQueryResult<vip_sparegive>();
            try
            {
                // The caller's object is changed in place; its other fields go to the server
                // unchanged.
                param.bizType = BizType.Param5;
                param.softid = SysParam.softId;
                list = AliSrvProxy.WebRequestQuery<vip_sparegive>(pubQueryModel.Method12, param);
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
