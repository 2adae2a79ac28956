/*
 * Holds a single TestResult string, null unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ResultModel
{
    public class TestResultModel
    {
        public string TestResult { get; set; }
    }
}
