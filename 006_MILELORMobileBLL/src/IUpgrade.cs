/*
 * Declares an internal class named IUpgrade that has no members.
 */
namespace MILELOR.Mobile.BLL
{
    class IUpgrade
    {
    }
}
