/*
 * Declares reading deal statistics for one operator and deal number at a branch and station.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalDealStatic
    {
        pos_dealStaticParam GetDealOff(int softId, string branchNo, string jh, string operId, string dealNo);
    }
}
