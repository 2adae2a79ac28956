/*
 * Fetches item rows and an item count for label printing. For the list, it chooses between the
 * in-process BizItemInfo and a PosProxy web request according to SysParam.IsCloudModel. Both
 * methods stamp the caller's parameter object with the soft id and a bizType before querying, so
 * the object passed in is modified.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System.Collections.Generic;

namespace MILELOR.Food.Tools.BLL
{
    public class BizBiItem
    {
        /// <summary>
        /// Used by both methods for in-process queries; each BizBiItem instance creates its own.
        /// </summary>
        BizItemInfo bizItemInfo = new BizItemInfo();

        /// <summary>
        /// 获取打印标签的项目信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_itemParam> GetItem(bi_itemParam param)
        {
            List<bi_itemParam> lstResult = new List<bi_itemParam>();
            //打印标签数据维度
            param.bizType = Model.BizType.BI_ITEM_JSSJ;
            param.softid = SysParam.softId;
            // In either branch, an unsuccessful or empty result yields an empty list rather than
            // null.
            if (SysParam.IsCloudModel)
            {

                PageQueryResult<bi_itemParam> result = bizItemInfo.GetPrintLabelList(param);
                if (result != null && result.bResult)
                {
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        lstResult = result.LstResult;
                    }
                }
                return lstResult;
            }
            else
            {
                PageQueryResult<bi_itemParam> result = PosProxy.WebRequestQuery<bi_itemParam>(Model.pubQueryModel.CMD_BIITEM_GETITEMPRINTLABELLIST, param);
                if (result != null && result.bResult)
                {
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        lstResult = result.LstResult;
                    }
                }
                return lstResult;
            }

        }

        public int GetItemQty(bi_itemParam param)
        {
            int itemQty = 0;
            param.softid = SysParam.softId;
            //打印标签数据维度
            param.bizType = Model.BizType.BI_ITEM_JSSL;
            // The count always goes through BizItemInfo, whatever the cloud setting. A failed
            // query, or an oResult that does not parse as an int, returns 0.
            BizResult result = bizItemInfo.GetPrintLabelQty(param);
            if (result != null && result.bResult)
            {
                int.TryParse(result.oResult.ToStringEx(), out itemQty);
            }
            return itemQty;
        }
    }

}
