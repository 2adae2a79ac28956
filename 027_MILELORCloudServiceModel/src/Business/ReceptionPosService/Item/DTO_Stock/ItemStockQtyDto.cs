using MILELOR.Cloud.ServiceModel.BaseClass;
using System.Collections.Generic;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.DTO_Stock
{
    /// <summary>
    /// 实物商品库存数量请求类
    /// </summary>
    public class ItemStockQtyDto : BaseRequestSoftid
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public int item_id { get; set; }
    }

    /// <summary>
    /// 商品库存数量请求类
    /// </summary>
    public class ItemStockQtysDto : BaseRequestSoftid
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 商品编号集合
        /// </summary>
        public List<int> itemIds { get; set; }
    }
    /// <summary>
    /// 商品库存数量返回类
    /// </summary>
    public class ItemStockQtyRep
    {
        /// <summary>
        /// 商品id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal stock_qty { get; set; }
    }
    /// <summary>
    /// 门店库存信息请求类
    /// </summary>
    public class ItemStockInfosDto : BaseRequestSoftid
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 查找关键字
        /// </summary>
        public string sechKey { get; set; }
        /// <summary>
        /// 是否包含零库存
        /// </summary>
        public bool is_all { get; set; }
    }
    /// <summary>
    /// 门店库存信息返回类
    /// </summary>
    public class ItemStockInfoRep
    {
        /// <summary>
        /// 门店商品标记
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal stock_qty { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal sale_prc { get; set; }
    }
}
