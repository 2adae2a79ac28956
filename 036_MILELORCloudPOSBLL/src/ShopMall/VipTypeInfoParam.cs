namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// The Type_id is passed as a string.
    /// </summary>
    public class VipTypeInfoParam: BaseParam
    {
        public string Type_id { get; set; }
    }
}
