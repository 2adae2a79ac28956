/*
 * Reports an outcome as bResult, ErrMsg and ErrID, with any payload carried as the data string.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ResultModel
{
    public class BaseResult
    {
        public string data { get; set; }
        public bool bResult { get; set; }
        public string ErrMsg { get; set; }
        public int ErrID { get; set; }
    }
}
