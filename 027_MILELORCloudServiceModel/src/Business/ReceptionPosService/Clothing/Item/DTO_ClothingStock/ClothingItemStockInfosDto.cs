using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock
{
    /// <summary>
    /// 服装门店库存信息请求
    /// </summary>
    public class ClothingItemStockInfosDto : BaseRequestSoftid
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
    /// <summary>
    /// 服装门店库存信息返回类
    /// </summary>
    public class ClothingItemStockInfoRep
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal sale_prc { get; set; }
        /// <summary>
        /// 颜色标识
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码标识
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal stock_qty { get; set; }
    }
}
