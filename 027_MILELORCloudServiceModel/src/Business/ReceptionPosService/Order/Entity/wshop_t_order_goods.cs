namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// 微信订单商品表
    /// </summary>
    public class wshop_t_order_goods
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_no { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 明细序号
        /// </summary>
        public int sheet_sort { get; set; }
        /// <summary>
        /// 销售价格
        /// </summary>
        public decimal sale_price { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal source_price { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qnty { get; set; }
        /// <summary>
        /// 特殊商品类型：1://新品，3：清仓，5：促销
        /// </summary>
        public string special_type { get; set; }
        /// <summary>
        /// 商品可用积分
        /// </summary>
        public decimal point { get; set; }
        /// <summary>
        /// 送货301金额
        /// </summary>
        public string fare_num1 { get; set; }
        /// <summary>
        /// 其他消费
        /// </summary>
        public string fare_num2 { get; set; }
        /// <summary>
        /// 储值充值
        /// </summary>
        public string fare_num3 { get; set; }
        /// <summary>
        /// 促销单号
        /// </summary>
        public string promotion_no { get; set; }
        /// <summary>
        /// 颜色Id
        /// </summary>
        public int? color_id { get; set; }
        /// <summary>
        /// 模型Id
        /// </summary>
        public int? cm_id { get; set; }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name { get; set; }
        /// <summary>
        /// 模型名称
        /// </summary>
        public string cm_name { get; set; }
        /// <summary>
        /// 单位类型
        /// </summary>
        public string unit_type { get; set; }
        /// <summary>
        /// 单位换算系数
        /// </summary>
        public decimal unit_factor { get; set; }
        /// <summary>
        /// 按包销售价格类型
        /// </summary>
        public string pack_pricetype { get; set; }
        /// <summary>
        /// 商品属性：1.组合有规格商品，2套装商品，3.配套商品，4.调料商品，5.普通单品或普通商品; 6.促销虚体商品
        /// </summary>
        public string item_atribute { get; set; }
        /// <summary>
        /// 选择的有规格子商品：0代表没有选择，1代表选择了，是主商品时
        /// </summary>
        public string item_ispackselect { get; set; }
        /// <summary>
        /// 选择的有规格子商品的基本单位数量
        /// </summary>
        public int? item_ispackfirst_nums { get; set; }
        /// <summary>
        /// 选择的有规格子商品的中包单位数量
        /// </summary>
        public int? item_ispacksecond_nums { get; set; }
        /// <summary>
        /// 是否是需要现做商品0 不需要现做 1 需要现做
        /// </summary>
        public string wx_cookflag { get; set; }
    }
}
