/*
 * Declares an empty class with no members.
 */
namespace MILELOR.Food.BLL.Service
{
    public class GetInfoBLL
    {
    }
}
