using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
	/// <summary>
	/// 类wecharorder。
	/// </summary>
	public class WeCharOrderCommon:BaseCommon
	{
	}
}
