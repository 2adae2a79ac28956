using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// One detail line of a sales order, matched to its header through sheet_no and ordered by
    /// sheet_sort. Every numeric field is nullable, so sums over lines must treat null as absent
    /// rather than zero. The amounts are stored, not derived: nothing here keeps sub_amt equal to
    /// real_prc times quantity, or tax_amt equal to sub_namt plus tax, so consumers should read the
    /// stored values. give_qty is a decimal quantity even though its comment calls it a flag.
    /// </summary>
    public class so_detailResult
    {
        /// <summary>
        /// Nullable here, while the header and the sales-flow line use a plain int, so this softid
        /// can arrive empty.
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 单内序号
        /// </summary>
        public int? sheet_sort { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string voucher_no { get; set; }
        /// <summary>
        /// 分批流水号
        /// 
        /// </summary>
        public int? voucher_sort { get; set; }
        /// <summary>
        /// 发货数量
        /// </summary>
        public decimal? ro_qty { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_id { get; set; }
        /// <summary>
        /// 扫描条 
        /// </summary>
        public string input_bar { get; set; }
        /// <summary>
        /// 整箱数量
        /// </summary>
        public decimal? max_pack { get; set; }
        /// <summary>
        /// 整箱标量
        /// </summary>
        public decimal? max_qty { get; set; }
        /// <summary>
        /// 售价单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 件数
        /// </summary>
        public decimal? in_qty { get; set; }
        /// <summary>
        /// 标量
        /// </summary>
        public decimal? sub_qty { get; set; }
        /// <summary>
        /// 赠品标记
        /// </summary>
        public decimal? give_qty { get; set; }
        /// <summary>
        /// 原始价
        /// </summary>
        public decimal? org_prc { get; set; }
        /// <summary>
        /// 原始金额
        /// </summary>
        public decimal? org_amt { get; set; }
        /// <summary>
        /// 实际单价
        /// </summary>
        public decimal? real_prc { get; set; }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate { get; set; }
        /// <summary>
        /// 金额
        /// </summary>   
        public decimal? sub_amt { get; set; }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? valid_date { get; set; }
        /// <summary>
        /// 明细备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal? cost_prc { get; set; }
        /// <summary>
        /// 成本金额
        /// </summary>
        public decimal? cost_amt { get; set; }
        /// <summary>
        /// 实包装
        /// </summary>
        public decimal? curr_pack { get; set; }
        /// <summary>
        /// 销售税率
        /// </summary>
        public decimal? sale_tax { get; set; }
        /// <summary>
        ///实际不含税价
        /// </summary>
        public decimal? real_nprice { get; set; }
        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal? sub_namt { get; set; }
        /// <summary>
        /// 含税金额
        /// </summary>
        public decimal? tax_amt { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        public string color_no { get; set; }
        /// <summary>
        /// 尺寸
        /// </summary>
        public string cm_no { get; set; }
        /// <summary>
        /// 子条码
        /// </summary>
        public string barcode { get; set; }
    }
}
