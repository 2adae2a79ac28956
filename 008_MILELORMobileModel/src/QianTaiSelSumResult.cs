namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 合并统计 查询返回结果集
    /// </summary>
    public class QianTaiSelSumResult
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 请求流水号
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 店号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 店名
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 过程的BARCODES
        /// </summary>
        public string scan_barcode { get; set; }
        /// <summary>
        /// 货号
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 货名
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 货号第一组
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 货号第一组名
        /// </summary>
        public string item_subname { get; set; }
        /// <summary>
        /// 条码编码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 货类编码
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 货类1
        /// </summary>
        public string item_cls1 { get; set; }
        /// <summary>
        /// 货类2
        /// </summary>
        public string item_cls2 { get; set; }
        /// <summary>
        /// 货类3
        /// </summary>
        public string item_cls3 { get; set; }
        /// <summary>
        /// 品牌编码
        /// </summary>
        public string item_brand { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string item_brandname { get; set; }
        /// <summary>
        /// 计量方式
        /// </summary>
        public string item_unit_no { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 产地
        /// </summary>
        public string item_product_area { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string item_sup_no { get; set; }
        /// <summary>
        /// 专柜编码
        /// </summary>
        public string item_counter_code { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qty { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal sale_amt { get; set; }
        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal ret_qty { get; set; }
        /// <summary>
        /// 退货金额
        /// </summary>
        public decimal ret_amt { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal give_qty { get; set; }
        /// <summary>
        /// 商品零售价
        /// </summary>
        public decimal item_price { get; set; }
        /// <summary>
        /// 商品吊牌价
        /// </summary>
        public decimal item_base_price { get; set; }
        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal item_sale_price { get; set; }
        /// <summary>
        /// 商品会员价
        /// </summary>
        public decimal item_vip_price { get; set; }
        /// <summary>
        /// 积分率
        /// </summary>
        public decimal item_integral_rate { get; set; }
        /// <summary>
        /// 实收数量
        /// </summary>
        public decimal fact_qty { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal fact_amt { get; set; }
        /// <summary>
        /// 已开票面税额
        /// </summary>
        public decimal tax_amt { get; set; }
        /// <summary>
        /// 进项税率
        /// </summary>
        public decimal item_in_tax { get; set; }
        /// <summary>
        /// 销项税率
        /// </summary>
        public decimal item_out_tax { get; set; }
        /// <summary>
        /// 货品颜色配码
        /// </summary>
        public string colorcm_barcode { get; set; }
        /// <summary>
        /// 货品颜色
        /// </summary>
        public string color_no { get; set; }
        /// <summary>
        /// 货品尺码
        /// </summary>
        public string cm_no { get; set; }
        /// <summary>
        /// 分页
        /// </summary>
        public int page_count { get; set; }
    }
}
