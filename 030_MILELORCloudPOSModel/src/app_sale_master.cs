using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// APP销售订单主表，用来接收平台返回的数据。
    /// </summary>
    [System.Serializable]
    public class AppMasterResult : Result
    {
        /// <summary>
        /// 销售记录
        /// </summary>
        public System.Collections.Generic.List<app_sale_master> appMasterLst { get; set; }

        /// <summary>
        /// Paging size sent back with the list, used when asking for further pages of orders.
        /// </summary>
        public int pageSize { get; set; }
    }

    /// <summary>
    /// 销售明细表。
    /// </summary>
    public class app_sale_detail
    {
        /// <summary>
        /// All numeric and date fields are nullable so that fields missing from the platform's JSON
        /// bind to null instead of zero.
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 销售小票号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 分店小票序号
        /// </summary>
        public int? sheet_sort { get; set; }
        /// <summary>
        /// 分店号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        public int? item_id { get; set; }
        /// <summary>
        /// 输入条码
        /// </summary>
        public string input_bar { get; set; }
        /// <summary>
        /// 销售方式0称重，1计件，2只输入金额，9赠送品
        /// </summary>
        public string sell_way { get; set; }
        /// <summary>
        /// 包装单位类型1基本单位2小包装3大包装
        /// </summary>
        public string unit_type { get; set; }
        /// <summary>
        /// 销售单位编码
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 销售包装系数
        /// </summary>
        public decimal? unit_pack { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal? sub_qty { get; set; }
        /// <summary>
        /// 零售单价
        /// </summary>
        public decimal? org_prc { get; set; }
        /// <summary>
        /// 实际销售价
        /// </summary>
        public decimal? real_prc { get; set; }
        /// <summary>
        /// 零售金额
        /// </summary>
        public decimal? org_amt { get; set; }
        /// <summary>
        /// 实际金额
        /// </summary>
        public decimal? real_amt { get; set; }
        /// <summary>
        /// 附加商品属性1尺码2附加金额3套餐
        /// </summary>
        public string spec_type { get; set; }
        /// <summary>
        /// 尺码为长度集，套餐为套餐单号
        /// </summary>
        public string spec_sheet { get; set; }
        /// <summary>
        /// 销售获得积分
        /// </summary>
        public decimal? vip_integral { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        public decimal? ml_amt { get; set; }
        /// <summary>
        /// 成本单价
        /// </summary>
        public decimal? cost_prc { get; set; }
        /// <summary>
        /// 成本金额
        /// </summary>
        public decimal? cost_amt { get; set; }
        /// <summary>
        /// "促""沽清"null
        /// </summary>
        public string sale_memo { get; set; }
        /// <summary>
        /// These display fields are filled in from joined branch and item data and are not part of
        /// the stored detail row.
        /// </summary>
        public string branch_name { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
    }

    /// <summary>
    /// APP订单主表
    /// </summary>
    public class app_sale_master
    {
        /// <summary>
        /// 销售小票号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 销售类型1门店销售2电脑店销售3赠送品4换款5退货6app销售
        /// </summary>
        public string sheet_type { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 零售总金额
        /// </summary>
        public decimal? org_amt { get; set; }
        /// <summary>
        /// 实际销售总金额
        /// </summary>
        public decimal? real_amt { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal? pay_amt { get; set; }
        /// <summary>
        /// POS机器备注
        /// </summary>
        public string pos_memo { get; set; }
        /// <summary>
        /// 原单号 退换货
        /// </summary>
        public string org_sheet { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string order_state { get; set; }
        /// <summary>
        /// 配送日期
        /// </summary>
        public DateTime? sender_date { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string express_no { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public decimal? express_fee { get; set; }
        /// <summary>
        /// 是否门店自提1自提0送货
        /// </summary>
        public string self_get { get; set; }
        /// <summary>
        /// 发票
        /// </summary>
        public string invoice { get; set; }
        /// <summary>
        /// 收货日期
        /// </summary>
        public DateTime? receive_date { get; set; }
        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime? send_date { get; set; }
        /// <summary>
        /// 订单确认日期
        /// </summary>
        public DateTime? affirm_date { get; set; }
        /// <summary>
        /// APP会员地址编号
        /// </summary>
        public int? addr_id { get; set; }
        /// <summary>
        /// Typed as object, so any JSON shape the platform returns binds here; cast before use.
        /// </summary>
        public object addr_name { get; set; }
        public string real_name { get; set; }
        public string vip_addr { get; set; }
        public string mobile { get; set; }
    }
}
