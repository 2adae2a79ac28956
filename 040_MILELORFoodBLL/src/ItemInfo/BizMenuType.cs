/*
 * Returns every menu category for a soft id and branch value, reporting an exception as bResult
 * false with its message in errMsg.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL.ItemInfo
{
    /// <summary>
    /// 分类管理
    /// </summary>
    public class BizMenuType : IBase<pos_menu_type, BizResult>
    {
        public override PageQueryResult<pos_menu_type> GetPageLst(pos_menu_type condition)
        {
            var res = new PageQueryResult<pos_menu_type>();
            try
            {
                // The list is filtered by softid and branch_jg only, and no paging count is set.
                res.LstResult = Manager.MenuType.GetAll(condition.softid, condition.branch_jg);
                res.bResult = true;
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return res;
        }
    }
}
