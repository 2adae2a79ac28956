/*
 * Fetches an item by its sub number through DalItemInfo, scoped to SysPara.softid and
 * SysPara.BranchNo, and lets any exception reach the caller.
 */
using MILELOR.Import.Model;
using MILELOR.Import.DAL;

namespace MILELOR.Import.BLL
{
    public class BizItemInfo
    {
        public bi_item GetItemInfoSubno(string item_subno)
        {
            DalItemInfo bll = new DalItemInfo();
            return bll.GetItemInfoSubno(SysPara.softid, item_subno, SysPara.BranchNo);
        }
    }
}
