using MILELOR.Food.DAL.ItemInfo;
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using System.Windows.Forms;

namespace MILELOR.Food.POS.BLL
{
    public class BizItemInfo
    {
        public static MILELOR.Food.Model.PageQueryResult<bi_itemParam> GetPageLst(bi_itemParam condition)
        {
            MILELOR.Food.Model.PageQueryResult<bi_itemParam> dtResult = new MILELOR.Food.Model.PageQueryResult<bi_itemParam>();
            dtResult.bResult = false;
            try
            {
                int totalPageSize = -1;

                // totalPageSize is set by the DAL. It is copied into iPageSize only when the list
                // is not null.
                List<bi_itemParam> lstResult = new DalItemInfo().GetPageLst(condition, out totalPageSize);
                // A null list leaves bResult false with no errMsg, and exceptions are logged with
                // their message returned. Callers must check bResult, not LstResult.
                if (lstResult != null)
                {
                    dtResult.LstResult = lstResult;
                    dtResult.iPageSize = totalPageSize;
                    dtResult.bResult = true;
                }
            }
            catch (Exception ex)
            {
                dtResult.bResult = false;
                dtResult.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return dtResult;
        }
    }
}
