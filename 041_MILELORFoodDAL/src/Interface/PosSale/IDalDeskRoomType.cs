/*
 * Declares data access for desk room types: add, update and delete keyed by softid, branch_jg and
 * drtype_no; lookups of a type's price type, name and amount; and paged, DataTable and
 * GetRedisData list reads.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL.Interface.PosSale
{
    public interface IDalDeskRoomType
    {
        bool Add(bi_deskroom_typeParam model);

        bool Update(bi_deskroom_typeParam model);

        bool Delete(int softid, string branch_jg, string drtype_no);

        string GetSalePrcType(int softid, string branch_jg, string drtype_no);
        string GetdrTypeName(int softid, string branch_jg, string drtype_no);

        /// <summary>
        /// Exists takes no branch_jg, unlike Delete and the single-type lookups.
        /// </summary>
        bool Exists(int softid, string drtype_no);

        bi_deskroom_typeParam GetDeskAmt(int softid, string branch_jg, string drtype_no);

        List<bi_deskroom_typeParam> GetPageLst(bi_deskroom_typeParam param, out int iPageSize);

        DataTable GetPageDataTable(int softid);
        List<bi_deskroom_typeParam> GetRedisData(int softid);
    }
}
