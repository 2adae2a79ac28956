/*
 * Declares an empty subclass of BaseCommon that adds no members.
 */
namespace MILELOR.Food.DAL
{
    public class CmpyCommon : BaseCommon
    {
    }
}
