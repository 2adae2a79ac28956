namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 用于打印查询出的数据(打印9个字段，弟解释3个字段)
    /// </summary>
    public class ZkmPrintModel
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
        /// 门店号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 类别品牌标识
        /// </summary>
        public string clsbrand_flag { get; set; }

        /// <summary>
        /// 类别号
        /// </summary>
        public string cls_no { get; set; }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string cls_name { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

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
        public decimal zk_qty { get; set; }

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
