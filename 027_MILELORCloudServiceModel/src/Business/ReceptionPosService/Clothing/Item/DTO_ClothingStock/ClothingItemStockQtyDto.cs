using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock
{
    /// <summary>
    /// 服装商品库存数量请求类
    /// </summary>
    public class ClothingItemStockQtyDto: BaseRequestSoftid
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 颜色id
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码id
        /// </summary>
        public int cm_id { get; set; }
    }
}
