namespace MILELOR.Cloud.POS.Model.BrileNor
{
    using System;

    /// <summary>
    /// 进货单明细扩展类
    /// </summary>
    public class pi_detailResult
    {
        /// <summary>
        /// 软件号
        /// </summary>
        public Nullable<int> softid { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 项号
        /// </summary>
        public Nullable<int> sheet_sort { get; set; }

        /// <summary>
        /// 外键t_item_info.item-id
        /// </summary>
        public Nullable<int> item_id { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string input_bar { get; set; }

        /// <summary>
        /// 箱装量
        /// </summary>
        public Nullable<decimal> max_pack { get; set; }

        /// <summary>
        /// 件数
        /// </summary>
        public Nullable<decimal> max_qty { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public Nullable<decimal> in_qty { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public Nullable<decimal> sub_qty { get; set; }

        /// <summary>
        /// 赠送数量
        /// </summary>
        public Nullable<decimal> give_qty { get; set; }

        /// <summary>
        /// 进货单价
        /// </summary>
        public Nullable<decimal> org_prc { get; set; }

        /// <summary>
        /// 不含税价
        /// </summary>
        public Nullable<decimal> real_prc { get; set; }

        /// <summary>
        /// 存货价
        /// </summary>
        public Nullable<decimal> sale_prc { get; set; }

        /// <summary>
        /// 售价金额
        /// </summary>
        public Nullable<decimal> sale_amt { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public Nullable<decimal> zk_rate { get; set; }

        /// <summary>
        /// 进货金额
        /// </summary>
        public Nullable<decimal> org_amt { get; set; }

        /// <summary>
        /// 进货金额
        /// </summary>
        public Nullable<decimal> sub_amt { get; set; }

        /// <summary>
        /// 效期
        /// </summary>
        public Nullable<System.DateTime> valid_date { get; set; }

        /// <summary>
        /// 别注、备注
        /// </summary>
        public string m_memo { get; set; }

        /// <summary>
        /// 预留
        /// </summary>
        public Nullable<decimal> curr_pack { get; set; }

        /// <summary>
        /// 不更新
        /// </summary>
        public string voucher_no { get; set; }

        /// <summary>
        /// 不更新
        /// </summary>
        public int voucher_sort { get; set; }

        /// <summary>
        /// 已退货数量
        /// </summary>
        public Nullable<decimal> ret_qty { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string item_size { get; set; }

        /// <summary>
        /// Identity 表自增标识列！
        /// </summary>
        public Nullable<int> guid { get; set; }

        /// <summary>
        /// 是否导入
        /// </summary>
        public Nullable<int> isimport { get; set; }
    }
}
