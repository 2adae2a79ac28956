/*
 * Contract for posSaledeskflowParam records: insert one, run EstimatePosSaledeskFlow for a softid,
 * sheet, drNo and operTxt, and list records page by page.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL {
    public interface IDalPosSaledeskflow {
        bool Insert(posSaledeskflowParam model);

        bool EstimatePosSaledeskFlow(int softid, string sheetNo, string drNo, string operTxt);

        List<posSaledeskflowParam> GetPageLst(posSaledeskflowParam param, out int iPageSize);
    }
}
