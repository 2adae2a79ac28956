/*
 * Reads one sales master sheet: GetPageLst fetches a single record by softid and sheet_no and
 * returns it in Result, with an exception turned into bResult false, errMsg and a log entry.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 销售主单
    /// </summary>
    public class BizPosMaster : IBase<pos_master, BizResult>
    {
        public override PageQueryResult<pos_master> GetPageLst(pos_master condition)
        {
            PageQueryResult<pos_master> result = new PageQueryResult<pos_master>();
            try
            {
                // bResult is set before the lookup, and the catch block resets it on error.
                result.bResult = true;
                result.Result = Manager.MasterManager.Get(condition.softid, condition.sheet_no);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosMaster), ex);
            }
            return result;
        }
    }
}
