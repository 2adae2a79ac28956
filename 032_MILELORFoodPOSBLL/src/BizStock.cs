/*
 * Queries stock through the stock query code. The item-id overload follows cloud mode, and the
 * parameter overload always uses the cloud service. Both turn exceptions into a failed result with
 * the message and log it.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public class BizStock
    {
        /// <summary>
        /// 查询库存
        /// </summary>
        public BizResult GetSerStockNum(int itemId)
        {
            // Builds the query from the current softid and the item id.
            BizResult result = new BizResult();
            jxc_stockParam param = new jxc_stockParam();
            try
            {
                param.softid = SysParam.softId;
                param.bizType = BizType.QUERY;
                param.item_id = itemId;
                // Cloud mode uses the cloud service, otherwise the local POS proxy.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.STOCKR_QUERY, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.STOCKR_QUERY, param);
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
        /// Sends the caller's parameters to the cloud service even outside cloud mode.
        /// </summary>
        public PageQueryResult<jxc_stockParam> GetSerStockNum(jxc_stockParam param)
        {
            PageQueryResult<jxc_stockParam> result = new PageQueryResult<jxc_stockParam>();
            try
            {
                // The caller's bizType and page size are overwritten in place; the page size
                // becomes -1.
                param.bizType = BizType.QUERY;
                param.iPageSize = -1;

                result = AliSrvProxy.WebRequestQuery<jxc_stockParam>(pubQueryModel.STOCKR_QUERY, param);
               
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
