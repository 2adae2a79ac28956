using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 查询返回结果集
    /// </summary>
    public class QianTaiSelResult
    {
        /// <summary>
        /// Backing field for oper_date. It starts at the DateTime default, so a record whose time
        /// is never set still produces a formatted oper_dates string instead of null once oper_date
        /// is read.
        /// </summary>
        private DateTime _oper_date;

        /// <summary>
        /// 软件ID
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// No other member in this class reads or sets this value; it is carried as given.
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
        /// 销售方式（0-单笔结算 1-合并结算）
        /// </summary>
        public string sell_way { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public string sale_man { get; set; }
        /// <summary>
        /// Holds the operation time as a DateTime, while oper_dates carries the same moment as
        /// text. The two are tied only through this property, so set the time here rather than
        /// through oper_dates.
        /// </summary>
        public DateTime oper_date
        {
            get
            {
                // Reading the date also rewrites oper_dates, so any text assigned straight to
                // oper_dates is lost the next time oper_date is read. A serializer that reads
                // oper_date before oper_dates will therefore always emit the formatted form.
                oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                // The raw value is returned unchanged; only the string copy is refreshed.
                return _oper_date;
            }
            set
            {
                // Store first, then format, so oper_dates reflects the new value and not the old
                // one.
                _oper_date = value;
                // Keeps oper_dates in step with every assignment, so a record filled by a mapper
                // or deserializer gets its text date without further calls.
                oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string oper_dates { get; set; }
        /// <summary>
        /// 审核标志
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 备用1
        /// </summary>
        public string other1 { get; set; }
        /// <summary>
        /// 过程的BARCODES
        /// </summary>
        public string scan_barcode { get; set; }
        /// <summary>
        /// 特殊标志（1-不要小票）
        /// </summary>
        public string special_type { get; set; }
        /// <summary>
        /// 交货单号
        /// </summary>
        public string jh { get; set; }
        /// <summary>
        /// 班组
        /// </summary>
        public string work_group { get; set; }
        /// <summary>
        /// 原小票号（退货时用）
        /// </summary>
        public string deal_no { get; set; }
        /// <summary>
        /// 备用
        /// </summary>
        public string memo4 { get; set; }
        /// <summary>
        /// 总件数
        /// </summary>
        public decimal? num2 { get; set; }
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
        /// 会员号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 原始价
        /// </summary>
        public decimal source_price { get; set; }
        /// <summary>
        /// 实际售价
        /// </summary>
        public decimal rsale_price { get; set; }
        /// <summary>
        /// 实际数量
        /// </summary>
        public decimal rsale_qnty { get; set; }
        /// <summary>
        /// 实际售价金额
        /// </summary>
        public decimal sum_sale { get; set; }
        /// <summary>
        /// 实际折让金额
        /// </summary>
        public decimal sum_discount { get; set; }
        /// <summary>
        /// 实际商品零售价
        /// </summary>
        public decimal item_price { get; set; }
        /// <summary>
        /// 实际商品吊牌价
        /// </summary>
        public decimal item_base_price { get; set; }
        /// <summary>
        /// 实际商品售价
        /// </summary>
        public decimal item_sale_price { get; set; }
        /// <summary>
        /// 实际商品会员价
        /// </summary>
        public decimal item_vip_price { get; set; }
        /// <summary>
        /// 实际积分率
        /// </summary>
        public decimal item_integral_rate { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal sale_price { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal sale_qnty { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal sale_money { get; set; }
        /// <summary>
        /// 仓库编码
        /// </summary>
        public string storage_no { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string storage_name { get; set; }
        /// <summary>
        /// 进项税率
        /// </summary>
        public decimal item_in_tax { get; set; }
        /// <summary>
        /// 销项税率
        /// </summary>
        public decimal item_out_tax { get; set; }
        /// <summary>
        /// 收银台
        /// </summary>
        public string counter_no { get; set; }
        /// <summary>
        /// 保质天数
        /// </summary>
        public decimal item_valid_day { get; set; }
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
