/*
 * Wraps SortDataManager for the local sort-data records of the row-number feature. Insert adds a
 * record and, if that succeeds, asks the manager for the current data of the same class and row
 * number and returns it in a pipe-joined string. Update and GetPageLst forward to the manager and
 * turn exceptions into an error result.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.BLL.RowNumber
{
    public class BizPosSortData_Local : IBase<pos_sortdata_local, BizResult>
    {
        public override BizResult Insert(pos_sortdata_local condition)
        {
            BizResult result = new BizResult();
            try
            {
                string msg = string.Empty;
                // msg is filled by Add and becomes errMsg when Add returns false.
                bool res = Manager.SortDataManager.Add(condition, ref msg);
                result.bResult = res;
                if (res)
                {
                    string dataArr = Manager.SortDataManager.Local(condition.softid, condition.branch_jg, condition.sortcls_no, condition.rownum_no);
                    // Example: sortcls_no A, rownum_no 12 and data x,y give A|12|x,y.
                    result.oResult = condition.sortcls_no + "|" + condition.rownum_no + "|" + dataArr;
                }
                else
                {
                    result.errMsg = msg;
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Forwards every bizType to the base implementation.
        /// </summary>
        public override object Comand(pos_sortdata_local condition)
        {
            return base.Comand(condition);
        }

        public override BizResult Update(pos_sortdata_local condition)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = Manager.SortDataManager.Update(condition);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        public override PageQueryResult<pos_sortdata_local> GetPageLst(pos_sortdata_local condition)
        {
            PageQueryResult<pos_sortdata_local> query = new PageQueryResult<pos_sortdata_local>();
            try
            {
                PageQueryParam queryParam = new PageQueryParam();
                // The list is filtered only by company id and branch. When the manager returns
                // null, bResult keeps its initial value and LstResult is not set.
                List<pos_sortdata_local> data = Manager.SortDataManager.Get(condition.softid, condition.branch_jg);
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
                Log.WriteLog(typeof(BizPosSortData_Local), ex);
            }
            return query;
        }
    }
}
