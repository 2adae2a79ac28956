/*
 * Declares delivery phone data access: the highest flow id for a softid, add and update of
 * pos_wmtel rows, and untyped paged queries over phones, addresses and last names.
 */
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL
{
    public interface IWmtelManager
    {
        int GetMaxFlowId(int softid);
        bool Add(pos_wmtel wmtel);
        bool Update(pos_wmtel wmtel);
        PageQueryResult Select_Wmtel(pos_wmtel condition);
        PageQueryResult Select_Wmaddr(pos_wmaddr condition);
        PageQueryResult Select_WmLastName(pos_wmlastname condition);
    }
}
