/*
 * Declares a BaseCommon subclass that adds no members of its own.
 */
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public class PosExceptionCommon : BaseCommon
    {
    }
}
