namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 打印类别小类模型
    /// </summary>
    public class PrintDetail
    {
        /// <summary>
        /// 打印级别
        /// </summary>
        public decimal Grp { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal zk_rate { get; set; }
        /// <summary>
        /// 商品Id
        /// </summary>
        public int ItemId { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string Qty { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public string OrgPri { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string PayAmt { get; set; }
        /// <summary>
        /// 打印线
        /// </summary>
        public bool PrintLine { get; set; }
    }
}
