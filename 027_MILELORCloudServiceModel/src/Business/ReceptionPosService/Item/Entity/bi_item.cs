namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Entity
{
    /// <summary>
    /// Database row for a product, kept as the shape the response type bi_itemRep inherits. Flag
    /// and status codes are two-digit strings, so comparisons must use the exact text with its
    /// leading zero: "01", not "1". Prices come in small-unit and big-unit pairs, and unit_factor
    /// relates the two units. No defaults are set here, so a freshly constructed instance has null
    /// strings and zero prices, unlike bi_itemDto.
    /// </summary>
    public class bi_item
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 商品标识
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string cls_no { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string item_alias { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand_no { get; set; }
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
        public string item_flag { get; set; }
        /// <summary>
        /// 型号
        /// </summary>
        public string item_size { get; set; }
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
        public string sup_no { get; set; }
        /// <summary>
        /// 商品状态：
        /// 01在售
        /// 02暂不提供
        /// 03停止销售
        /// 04废弃商品
        /// 09已删除
        /// </summary>
        public string item_status { get; set; }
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
        public string sale_flag { get; set; }
        /// <summary>
        /// 允许盘点
        /// </summary>
        public string stock_flag { get; set; }
        /// <summary>
        /// 允许整单折扣
        /// </summary>
        public string zk_flag { get; set; }
        /// <summary>
        /// 按时价处理
        /// </summary>
        public string wm_flag { get; set; }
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
        /// 修改标志
        /// </summary>
        public int last_change { get; set; }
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
