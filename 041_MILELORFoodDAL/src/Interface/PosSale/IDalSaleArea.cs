/*
 * Declares add, update and delete for sale areas, an existence check, a GetMaxNo lookup, and
 * paged, DataTable and GetRedisData reads.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL.Interface.PosSale
{
    public interface IDalSaleArea
    {
        bool Update(bi_saleareaParam model);

        /// <summary>
        /// Delete needs branch_jg, while Exists and GetMaxNo take only softid.
        /// </summary>
        bool Delete(int softid, string branch_jg, string salearea_no);

        bool Add(bi_saleareaParam model);

        bool Exists(int softid, string salearea_no);

        string GetMaxNo(int softid);
        DataTable GetPageDataTable(bi_saleareaParam param);

        List<bi_saleareaParam> GetPageLst(bi_saleareaParam param, out int iPageSize);
        List<bi_saleareaParam> GetRedisData(int softid);


    }
}
