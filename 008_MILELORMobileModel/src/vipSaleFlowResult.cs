using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// One sales-flow line for a member, as sent to the mobile client. Every numeric and date field
    /// is non-nullable, so a missing database value arrives as zero or DateTime.MinValue rather
    /// than null, and the client cannot tell "absent" from "zero". Prices, quantity and money are
    /// carried as separate values; nothing here keeps sale_money equal to sale_price times
    /// sale_qnty, so a consumer that needs the total should read sale_money rather than recompute
    /// it. Note that color_no and cm_no both appear alongside item_size, so size and colour are not
    /// held in a single field.
    /// </summary>
    public class vipSaleFlowResult
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no { get; set; }
        /// <summary>
        /// 门店/部门
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 收银区域
        /// </summary>
        public string sale_zr { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal source_price { get; set; }
        /// <summary>
        /// 售价
        /// </summary>
        public decimal sale_price { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qnty { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal sale_money { get; set; }
        /// <summary>
        /// 销售成本
        /// </summary>
        public decimal cost_price { get; set; }
        /// <summary>
        /// 零售方式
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
        /// POS机号(打印小票追查)
        /// </summary>
        public string counter_no { get; set; }
        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 外键(pos销售到本地)
        /// </summary>
        public string other1 { get; set; }
        /// <summary>
        /// 子条码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 有效天数
        /// </summary>
        public decimal item_valid_day { get; set; }
        /// <summary>
        /// 经理审核状态
        /// </summary>
        public string jh { get; set; }
        /// <summary>
        /// 促销小组
        /// </summary>
        public string work_group { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string color_no { get; set; }
        /// <summary>
        /// 合同号
        /// </summary>
        public string cm_no { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 货位名称
        /// </summary>
        public string item_subname { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string item_brand { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        public string item_brandname { get; set; }
        /// <summary>
        /// 售价单位
        /// </summary>
        public string item_unit_no { get; set; }
        /// <summary>
        /// 尺码
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 仓库编号
        /// </summary>
        public string storage_no { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string storage_name { get; set; }
    }
}
