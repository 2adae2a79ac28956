/*
 * Holds a single string in Column1, null when no value is set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ResultModel
{
    public class BaseData
    {
        public string Column1 { get; set; }
    }
}
