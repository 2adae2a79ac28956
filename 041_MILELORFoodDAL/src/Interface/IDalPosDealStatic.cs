/*
 * Declares reading deal statistics for an operator and deal number with an extra Find flag, and
 * inserting a statistics record.
 */
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosDealStatic
    {
        pos_dealStaticParam GetDealOff(bool Find, int softId, string branchNo, string jh, string operId, string dealNo);

        void Insert(pos_dealStaticParam condition);
    }
}
