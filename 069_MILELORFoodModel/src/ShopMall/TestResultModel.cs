// Food-side copy of MILELOR.Cloud.POS.ShopMall.Model.ResultModel.TestResultModel (004), for ZDUnitiy here:
// this layer cannot reference 004.
namespace MILELOR.Food.Model.ShopMall
{
    /// <summary>
    /// Carries a single test reply string in TestResult.
    /// </summary>
    public class TestResultModel
    {
        public string TestResult { get; set; }
    }
}
