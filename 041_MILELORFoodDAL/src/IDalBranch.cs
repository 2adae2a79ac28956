/*
 * Declares branch data access scoped by softid: existence, the next class number under a parent,
 * add, update and delete. Several reads return a DataTable, a list, a name or a page.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;


namespace MILELOR.Food.DAL
{
    public interface IDalBranch
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int softid, string branch_no);

        int GetMaxClsNo(int softId, string parent_no);

        bool Add(bi_branchParam model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(bi_branchParam model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int softId, string branch_no);

        DataTable GetBranchInfo(bi_branchParam param);

        List<bi_branchParam> Get(bi_branchParam param);

        /// <summary>
        /// softid is nullable in this member and in GetBranchName, unlike the other members.
        /// </summary>
        DataTable GetBranch_Name(int? softid, string branch_no);

        string GetBranchName(int? softid, string branch_no);

        /// <summary>
        /// The returned list holds the rows, and the out value carries a paging figure back.
        /// </summary>
        List<bi_branchParam> GetPageLst(bi_branchParam criteria, out int iPageSize);

        List<bi_branchParam> GetRedisData(int softid);
    }
}
