using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;


namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 批发
    /// </summary>
  public   class DalWholesale
    {
    }
}
