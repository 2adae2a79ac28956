/*
 * Reads menu types for one softid and branch_jg from the local DAL and wraps them in a
 * PageQueryResult. Every row comes back in LstResult with no paging applied. Any error, including
 * a null condition, sets bResult false, fills errMsg and is logged.
 */
using MILELOR.Food.DAL.ItemInfo;
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    public class BizMenuType
    {
        public static PageQueryResult<pos_menu_type> GetPageLst(pos_menu_type condition)
        {
            PageQueryResult<pos_menu_type> result = new PageQueryResult<pos_menu_type>();
            try
            {
                result.LstResult = new DalMenuType().GetAll(condition.softid, condition.branch_jg);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizMenuType), ex);
            }
            return result;
        }
    }
}
