/*
 * Adds a parm string plus ReturnResults and IsBase64 flags, both false unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class CustomSqlParam : BaseParam
    {
        public string parm { get; set; }
        public bool ReturnResults { get; set; }
        public bool IsBase64 { get; set; }
    }
}
