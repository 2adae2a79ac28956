using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
    /// <summary>
    /// 门店菜品信息操作类
    /// </summary>
    public class DalBranchPrice : IBranchPrice
    {
    }
}
