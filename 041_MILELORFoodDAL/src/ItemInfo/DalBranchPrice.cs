/*
 * Holds only an empty constructor for a class declared to implement IBranchPrice.
 */
using System.Data.SqlClient;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ItemInfo
{
    public class DalBranchPrice : MILELOR.Food.DAL.Interface.IBranchPrice
    {
        public DalBranchPrice()
        { }
    

    } 

}
