/*
 * Declares bi_itemnothing records keyed by softid, branch_jg and item id: existence, add, update,
 * delete, a full list, paged reads and a per-branch GetRedisData list. StrUpdate returns a
 * CommandInfo, whereas Update returns a bool.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalItemNothing
    {
        bool Exists(int softid, string branch_jg, int item_id);

        bool Add(bi_itemnothingParam model);

        bool Update(bi_itemnothingParam model);

        CommandInfo StrUpdate(bi_itemnothingParam model);
        //获取缺货信息列表
        List<bi_itemnothingParam> GetAll(int softid);

        bool Delete(int softid, string branch_jg, int item_id, bool DelBefore = false);
        
        List<bi_itemnothingParam> GetPageLst(bi_itemnothingParam condition, out PageQueryResult queryResult);

        List<bi_itemnothingParam> GetRedisData(int softid, string branch_jg);
    }
}
