/*
 * Declares the DalWholesale class, which holds only an empty parameterless constructor and no
 * other members.
 */
using MILELOR.Food.Model;
using MILELOR.Utility.Encrypt;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.DAL.ZalmeRia.ItemInfo;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.ZalmeRia.Wholesale
{
    /// <summary>
    /// 批发
    /// </summary>
    public class DalWholesale
    {
        public DalWholesale()
        {

        }
    }
}
