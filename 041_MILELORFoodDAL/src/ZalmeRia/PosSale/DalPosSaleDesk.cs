/*
 * Fetches a sale desk record by softid and sheet number, delegating entirely to
 * SaleDeskManager.Get.
 */
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    public class DalPosSaleDesk : PosSaleDeskCommon, MILELOR.Food.DAL.Interface.IDalPosSaleDesk
    {
        public pos_saledesk GetSaledesk(int softid, string sheetNo)
        {
            return Manager.SaleDeskManager.Get(softid, sheetNo);
        }

    }
}
