/*
 * Declares printer info records: update, DelDate, GetMaxNo returning an int, an existence check,
 * and a paged read whose paging result comes back through an out parameter.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPrintInfo
    {
        bool Update(bi_printinfoParam model);

        bool DelDate(bi_printinfoParam model);

        int GetMaxNo(bi_printinfoParam model);

        bool Exists(bi_printinfoParam condition);

        List<bi_printinfoParam> GetPageLst(bi_printinfoParam condition, out PageQueryResult queryResult);
    }
}
