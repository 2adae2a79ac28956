using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 类vip_sparegive。
    /// </summary>
    public class VipSpareGiveCommon:BaseCommon
	{
	}
}
