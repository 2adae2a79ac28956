/*
 * Passes taste lookups for one sheet line, and the quantity text for a taste record, straight
 * through to Manager.PrintDetailTasteManager.
 */
using System.Collections.Generic;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
namespace MILELOR.Food.DAL.CookPrint
{
    public class DalPrintDetailTaste : PrintDetailTasteCommon, IDalPrintDetailTaste
    {
        public List<pos_detailtaste> GetPrintDetailTaste(int softid, string sheetno, int sheetsort)
        {
            return Manager.PrintDetailTasteManager.GetPrintDetailTaste(softid, sheetno, sheetsort);
        }

        public string GetQtyDou(pos_detailtaste model)
        {
            return Manager.PrintDetailTasteManager.GetQtyDou(model);
        }
    }
}
