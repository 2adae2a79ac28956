/*
 * Declares an empty public business-layer class with no members.
 */
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizGift
    {
    }
}
