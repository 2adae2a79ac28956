/*
 * Runs label-printing item queries directly against ManagerBase.Instance.ItemInfo and wraps the
 * outcome in BizResult or PageQueryResult. Exceptions are logged instead of thrown.
 */
using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Tools.BLL
{
    /// <summary>
    /// 业务类库 基本信息 数据处理
    /// </summary>
    public class BizItemInfo
    {
        #region 查询

        public BizResult GetPrintLabelQty(bi_itemParam condition)
        {
            BizResult result = new BizResult();
            try
            {
               
                    // oResult holds whatever the manager returns. bResult is true whenever the
                    // call does not throw, even if the count is zero.
                    result.oResult = ManagerBase.Instance.ItemInfo.GetPrintLabelQty(condition);
                    result.bResult = true;
                
            }
            catch (Exception Ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BizItemInfo), Ex);
            }
            return result;
        }


        public PageQueryResult<bi_itemParam> GetPrintLabelList(bi_itemParam condition)
        {
            PageQueryResult<bi_itemParam> result = new PageQueryResult<bi_itemParam>();
            result.bResult = false;
            try
            {
                int totalquantity = -1;
                // totalquantity starts at -1 and is overwritten by the manager's out value.
                List<bi_itemParam> lstItem = ManagerBase.Instance.ItemInfo.GetPrintLabelList(condition, out totalquantity);
                // A null list leaves bResult false and errMsg unset, whereas an empty list counts
                // as success.
                if (lstItem != null)
                {
                    result.LstResult = lstItem;
                    // iPageSize receives the totalquantity out value from the manager.
                    result.iPageSize = totalquantity;
                    result.bResult = true;
                }              
            }
            catch (Exception Ex)
            {
                result.bResult = false;
                result.errMsg=Ex.Message;
                Log.WriteLog(this.GetType(), Ex);
            }
            return result;
        }
        #endregion
    }
}
