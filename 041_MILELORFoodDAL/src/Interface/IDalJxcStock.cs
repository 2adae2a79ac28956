/*
 * Declares jxc_stock rows keyed by softid, branch number and item id: existence, add, update,
 * delete and single read. It also has a list read filtered by a strWhere string and a paged read
 * whose paging result comes back through an out parameter.
 */
using System.Collections.Generic; 
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalJxcStock
    {
        bool Exists(int softid, string branch_no, int item_id);

        bool Add(jxc_stockParam model);

        bool Update(jxc_stockParam model);

        bool Delete(int softid, string branch_no, int item_id);

        jxc_stockParam GetModel(int softid, string branch_no, int item_id);

        List<jxc_stockParam> GetLists(int softid, string strWhere);

        List<jxc_stockParam> GetPageLst(jxc_stockParam param, out PageQueryResult queryResult);
    }
}
