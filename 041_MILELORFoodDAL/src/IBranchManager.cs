/*
 * Declares branch data access keyed by softid and branch number: an existence check, the next
 * class number under a parent, add, update, delete and a filtered lookup.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface IBranchManager
    {
        bool Exists(int softid, string branch_no);

        int GetMaxClsNo(int softId, string parent_no);

        bool Add(bi_branchParam model);

        bool Update(bi_branchParam model);

        bool Delete(int softId, string branch_no);

        List<bi_branchParam> Get(bi_branchParam param);
    }
}
