namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 单据号实体（销售成功后返回的BaseResult.data）
    /// </summary>
    public class BaseSheetNO
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string new_sheetno { get; set; }
    }
}
