using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 类vpaysheet。
    /// </summary>
    public class VpaySheetCommon:BaseCommon
	{
	}
}
