using MILELOR.DBUtility;
using System.Transactions;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 基础信息config表优化操作 优化服务器公共的方法
    /// </summary>
    public class ConfigCommon:BaseCommon
    {
      
    }
}
