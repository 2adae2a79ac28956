/*
 * Declares pos_deal access: existence by nullable softid and deal number, GetDealNo returning a
 * deal number string, add, update, a list read and a paged read with page size out.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosDeal
    {
        bool Exists(int? softid, string deal_no);

        string GetDealNo(pos_deal param);

        bool Add(pos_deal model);

        bool Update(pos_deal model);

        List<pos_deal> GetDealList(pos_deal param);

        List<pos_deal> GetPageLst(pos_deal condition, out int iPageSize);
    }
}
