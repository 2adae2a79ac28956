/*
 * Declares reading the pos_saledesk record for one sheet number within a softid.
 */
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosSaleDesk
    {
        pos_saledesk GetSaledesk(int softid, string sheetNo);
    }
}
