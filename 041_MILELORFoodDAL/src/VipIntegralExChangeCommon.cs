using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 类vip_integralexchange。
    /// </summary>
    public class VipIntegralExChangeCommon:BaseCommon
	{
	}
}
