/*
 * Declares brand data access keyed by softid and brand number: an existence check, add, update,
 * delete, and a paged list whose out parameter carries a paging figure back.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;


namespace MILELOR.Food.DAL
{
    public interface IDalBrand
    {
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(int softid, string brand_no);

        bool Add(bi_brandParam model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(bi_brandParam model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int softid, string brand_no);

        List<bi_brandParam> GetPageLst(bi_brandParam criteria, out int iPageSize);

    }
}
