/*
 * Holds one Testtxt string and does not derive from BaseParam.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class Test
    {
        public string Testtxt { set; get; }
    }
}
