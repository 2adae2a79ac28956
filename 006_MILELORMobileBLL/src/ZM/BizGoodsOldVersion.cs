/*
 * Declares an empty public class with no fields, methods or behavior.
 */
namespace MILELOR.Mobile.BLL.ZM
{
	public class BizGoodsOldVersion
	{
	}
}
