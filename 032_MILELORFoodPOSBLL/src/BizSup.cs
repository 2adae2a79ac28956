/*
 * Sends stock and supplier requests through AliSrvProxy in cloud mode or PosProxy otherwise,
 * stamping the software id and an SQL_QUERY bizType on each. Failures do not throw; they come back
 * as bResult false with the exception message, and they are logged.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class BizSup
    {
        /// <summary>
        /// 获取实际存量
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public BizResult GetSerStockNum(int itemId)
        {
            BizResult result = new BizResult();
            bi_supParam param = new bi_supParam();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.SQL_QUERY;
                if (SysParam.IsCloudModel)
                {
                    // The stock endpoint is called with the plain WebRequest, so the answer is a
                    // single BizResult rather than a list.
                    result = AliSrvProxy.WebRequest(pubQueryModel.BASE_ITEM_STOCK, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.BASE_ITEM_STOCK, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }
        /// <summary>
        ///按类型查询列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_supParam> GetListbi_sup(bi_supParam param)
        {
            PageQueryResult<bi_supParam> result = new PageQueryResult<bi_supParam>();
            try
            {
                // The caller's param is changed in place: bizType, page size -1 and softid
                // overwrite what it held, while any other filters it carries go to BASE_BI_SUP
                // unchanged.
                param.bizType = BizType.SQL_QUERY;
                param.iPageSize = -1;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_supParam>(pubQueryModel.BASE_BI_SUP, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_supParam>(pubQueryModel.BASE_BI_SUP, param);
                }
             

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeal), ex);
            }
            return result;
        }
    }
}
