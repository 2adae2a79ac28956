namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// prc_zk is a string while prc_zkrate is a decimal, so the price must be parsed before
    /// arithmetic. zk_qty is an int here but a decimal in ZkmPrintModel. Copying it there converts
    /// implicitly, but copying back needs an explicit cast that drops any fraction.
    /// </summary>
    public class zkmResult
    {
        /// <summary>
        /// 企业代码
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 促销单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 促销单子单号
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 类别品牌标识
        /// </summary>
        public string clsbrand_flag { get; set; }

        /// <summary>
        /// 类别品牌号
        /// </summary>
        public string clsbrand_no { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public int item_id { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string end_date { get; set; }

        /// <summary>
        /// 促销价
        /// </summary>
        public string prc_zk { get; set; }

        /// <summary>
        /// 促销折扣
        /// </summary>
        public decimal prc_zkrate { get; set; }

        /// <summary>
        /// 促销数量
        /// </summary>
        public int zk_qty { get; set; }

        /// <summary>
        /// 促销使用量
        /// </summary>
        public decimal use_qty { get; set; }

        /// <summary>
        /// 自动
        /// </summary>
        public string is_auto { get; set; }

        /// <summary>
        /// 升级
        /// </summary>
        public string is_upzk { get; set; }

        /// <summary>
        /// 促销码
        /// </summary>
        public string zkm_no { get; set; }

        /// <summary>
        /// 促销条码
        /// </summary>
        public string zk_barcode { get; set; }

        /// <summary>
        /// 促销备注
        /// </summary>
        public string m_memo { get; set; }


    }
}
