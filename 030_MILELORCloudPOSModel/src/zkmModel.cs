namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// A subset of zkmResult that uses the same names and types, so values copy across one to one.
    /// Dates, quantities, branch and memo are not carried.
    /// </summary>
    public class zkmModel
    {
        /// <summary>
        /// 促销单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 促销单子单号
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 促销价
        /// </summary>
        public string prc_zk { get; set; }

        /// <summary>
        /// 促销折扣
        /// </summary>
        public decimal prc_zkrate { get; set; }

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
        /// 类别品牌标识
        /// </summary>
        public string clsbrand_flag { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public int item_id { get; set; }

        /// <summary>
        /// 类别品牌号
        /// </summary>
        public string clsbrand_no { get; set; }
    }
}
