namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Carries a single test reply string in TestResult.
    /// </summary>
    public class TestResultModel
    {
        public string TestResult { get; set; }
    }
}
