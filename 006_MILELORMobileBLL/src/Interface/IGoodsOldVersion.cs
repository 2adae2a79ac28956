/*
 * Declares an empty abstract class with no members for subclasses to inherit.
 */
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Interface
{
    public abstract class IGoodsOldVersion
    {
    }
}
