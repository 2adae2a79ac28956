/*
 * Declares reading taste lines for one sheet and sheet sort, and GetQtyDou returning a string per
 * taste.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPrintDetailTaste
    {
        List<pos_detailtaste> GetPrintDetailTaste(int softid, string sheetno, int sheetsort);

        string GetQtyDou(pos_detailtaste model);
    }
}
