/*
 * Declares print master rows: a current list and a history list for a filter, a paged read
 * returning its PageQueryResult through an out parameter, and a bool update.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPrintMaster
    {
        List<pos_printmasterParam> GetPrintMasterLst(pos_printmasterParam PrinterMasterParam);

        List<pos_printmasterParam> GetHistoryPrintMasterLst(pos_printmasterParam Param);

        List<pos_printmasterParam> GetPageLst(pos_printmasterParam condition, out PageQueryResult queryResult);

        bool Update(pos_printmasterParam model);
    }
}
