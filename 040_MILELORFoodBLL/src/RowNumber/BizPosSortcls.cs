/*
 * Exposes update and list operations for sort classes, reached through
 * SortDataManager.SortClsManager. Both methods turn exceptions into bResult false with the message
 * and a log entry.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.BLL.RowNumber
{
    public class BizPosSortcls : IBase<pos_sortcls, BizResult>
    {
        public override BizResult Update(pos_sortcls condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The manager's boolean is returned as is, so false without an errMsg means the
                // update ran but reported failure.
                result.bResult = Manager.SortDataManager.SortClsManager.Sortcls_Update(condition);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        public override PageQueryResult<pos_sortcls> GetPageLst(pos_sortcls condition)
        {
            PageQueryResult<pos_sortcls> query = new PageQueryResult<pos_sortcls>();
            try
            {
                PageQueryParam queryParam = new PageQueryParam();
                // The whole condition object is passed as the filter; a null list leaves bResult
                // at its initial value.
                List<pos_sortcls> data = Manager.SortDataManager.SortClsManager.Get(condition);
                if (data != null)
                {
                    query.LstResult = data;
                    query.bResult = true;
                }

            }
            catch (Exception ex)
            {
                query.bResult = false;
                query.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSortcls), ex);
            }
            return query;
        }
    }
}
