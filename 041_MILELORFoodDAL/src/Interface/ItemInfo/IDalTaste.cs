/*
 * Declares add, update and delete for taste records, plus list reads scoped by softid that are
 * filtered by taste type, paged, or complete.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface.ItemInfo
{
    public interface IDalTaste
    {
        bool Add(bi_tasteParam model);

        bool Update(bi_tasteParam model);

        /// <summary>
        /// Deletion is keyed only by softid and taste_no.
        /// </summary>
        bool Delete(int softid, string taste_no);

        List<bi_tasteParam> GetTasteInfo(int softid, string taste_type);
        List<bi_tasteParam> GetPageLst(bi_tasteParam criteria, out int iPageSize);
        List<bi_tasteParam> GetTasteList(int softid, out int iPageSize);

        List<bi_tasteParam> GetAllTasteList(int softid);

    }
}
