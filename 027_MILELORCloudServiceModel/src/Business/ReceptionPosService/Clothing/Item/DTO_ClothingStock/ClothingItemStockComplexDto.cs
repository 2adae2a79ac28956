using MILELOR.Cloud.ServiceModel.BaseClass;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock
{
    /// <summary>
    /// 服装实物请求类
    /// </summary>
    public class ClothingItemStockComplexDto:BaseRequestSoftid
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 查找关键字
        /// </summary>
        public string search_key { get; set; }
        /// <summary>
        /// 是否包含零库存
        /// </summary>
        public bool is_all { get; set; }
    }

    /// <summary>
    /// 服装返回结果
    /// </summary>
    public class ClothingItemStockComplexRep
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
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 颜色标识
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码标识
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal stock_qty { get; set; }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name { get; set; }
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string cm_name { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string colorcm_bar { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal sale_prc { get; set; }
    }
}
