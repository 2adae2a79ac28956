// BllPrintSet: prints a stored bill by its sheet number (FrmMoreDeskPay prints one settle bill per desk
// after a multi-desk checkout). It is in no part of the first commit: written from its caller over 032's
// BizSale.GetSale and BizPrint.PrintData, as FrmSaleQuery reprints a settled sale.
using System;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public class BllPrintSet
    {
        public bool printBill(string sheetNo, PrintBillType billType)
        {
            bool result = false;
            try
            {
                PageQueryResult<PosSaleParam> posSale = new BizSale().GetSale(SysParam.softId, sheetNo);
                if (posSale.bResult && posSale.Result != null)
                {
                    string errMsg = string.Empty;
                    if (billType == PrintBillType.SettleBill)
                    {
                        result = new BizPrint().PrintData(posSale.Result, null, null, ref errMsg, PrintType.SettlePos);
                    }
                    if (!result && !string.IsNullOrEmpty(errMsg))
                        Log.WriteDebug(typeof(BllPrintSet), errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BllPrintSet), ex);
            }
            return result;
        }
    }
}
