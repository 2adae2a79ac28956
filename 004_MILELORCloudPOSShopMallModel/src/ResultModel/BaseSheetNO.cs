/*
 * Holds a single new_sheetno string, null unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ResultModel
{
    public class BaseSheetNO
    {
        public string new_sheetno { get; set; }
    }
}
