/*
 * Declares an empty subclass of BaseCommon with no members of its own.
 */
namespace MILELOR.Food.DAL
{
    public class DiscountCommon : BaseCommon
    {
    }
}
