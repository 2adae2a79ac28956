namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item
{
    /// <summary>
    /// Incoming product data with defaults applied on construction, so a caller that omits a field
    /// still sends these values: class "00", brand and supplier "0000", flag "00", status "01",
    /// sale and whole-order discount allowed ("1"), stocktake and time pricing off ("0"). Alias and
    /// size default to empty strings rather than null. Prices, unit_factor and item_sort have no
    /// default and stay zero if not set.
    /// </summary>
    public class bi_itemDto
    {
        /// <summary>
        /// 类别
        /// </summary>
        public string cls_no { get; set; } = "00";
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string item_alias { get; set; } = "";
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand_no { get; set; } = "0000";
        /// <summary>
        /// 商品分类：
        /// 00普通商品
        /// 01普通条称商品
        /// 02普通条不足7位商品
        /// 03计数不条称商品
        /// 04计数商品
        /// 05条称商品条码商品
        /// 06条码按价称商品
        /// 07条码按重量称商品
        /// 08时价商品
        /// 09散装计数商品
        /// 10特价打折商品
        /// 99服务性商品
        /// </summary>
        public string item_flag { get; set; } = "00";
        /// <summary>
        /// 型号
        /// </summary>
        public string item_size { get; set; } = "";
        /// <summary>
        /// 商品编号（货号）
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 大单位
        /// </summary>
        public string maxunit_no { get; set; }
        /// <summary>
        /// 大小单位量比
        /// </summary>
        public decimal unit_factor { get; set; }
        /// <summary>
        /// 大单位条码
        /// </summary>
        public string big_barcode { get; set; }
        /// <summary>
        /// 大单位进价
        /// </summary>
        public decimal big_inprc { get; set; }
        /// <summary>
        /// 大单位销价
        /// </summary>
        public decimal big_saleprc { get; set; }
        /// <summary>
        /// 大单位会员价
        /// </summary>
        public decimal big_vipprc { get; set; }
        /// <summary>
        /// 主供应商
        /// </summary>
        public string sup_no { get; set; } = "0000";
        /// <summary>
        /// 商品状态：
        /// 01在售
        /// 02暂不提供
        /// 03停止销售
        /// 04废弃商品
        /// 09已删除
        /// </summary>
        public string item_status { get; set; } = "01";
        /// <summary>
        /// 积分比例
        /// </summary>
        public decimal? integral_rate { get; set; }
        /// <summary>
        /// 助记符(拼音首字母)
        /// </summary>
        public string py_code { get; set; }
        /// <summary>
        /// 允许销售
        /// </summary>
        public string sale_flag { get; set; } = "1";
        /// <summary>
        /// 允许盘点
        /// </summary>
        public string stock_flag { get; set; } = "0";
        /// <summary>
        /// 允许整单折扣
        /// </summary>
        public string zk_flag { get; set; } = "1";
        /// <summary>
        /// 按时价处理
        /// </summary>
        public string wm_flag { get; set; } = "0";
        /// <summary>
        /// 排序
        /// </summary>
        public int item_sort { get; set; }
        /// <summary>
        /// 商品进价
        /// </summary>
        public decimal in_prc { get; set; }
        /// <summary>
        /// 商品销售价
        /// </summary>
        public decimal sale_prc { get; set; }
        /// <summary>
        /// 商品会员价
        /// </summary>
        public decimal vip_prc { get; set; }
        /// <summary>
        /// 原条码
        /// </summary>
        public string sour_bar { get; set; }
        /// <summary>
        /// 处方药
        /// </summary>
        public string poison_flag { get; set; }
        /// <summary>
        /// 加盟商进价(小单位)
        /// </summary>
        public decimal cust_prc { get; set; }
        /// <summary>
        /// 加盟商进价(大单位)
        /// </summary>
        public decimal big_custprc { get; set; }
        /// <summary>
        /// 分销价
        /// </summary>
        public decimal dist_prc { get; set; }
    }
}
