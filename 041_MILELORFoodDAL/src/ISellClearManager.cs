/*
 * Single method: ItemNothing returns a CommandInfo for a softid, a branch_jg, a nullable item_id
 * and a sub_qty.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public interface ISellClearManager
    {
        CommandInfo ItemNothing(int softid, string branch_jg, int? item_id, decimal sub_qty);
    }
}
