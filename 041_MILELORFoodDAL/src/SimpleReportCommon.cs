/*
 * Declares a BaseCommon subclass whose only member is an empty public constructor.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    public class SimpleReportCommon : BaseCommon
    {
        public SimpleReportCommon()
        {
        }
    }
}
