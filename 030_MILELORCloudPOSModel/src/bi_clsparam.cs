namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 分类参数
    /// </summary>
   public class bi_clsparam
    {
        /// <summary>
        /// 排序
        /// </summary>
        public int sortid { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int pageIndex { get; set; }
        /// <summary>
        /// 页容量
        /// </summary>
        public int pageSize { get; set; }
        /// <summary>
        /// 上级号
        /// </summary>
        public string parentNo { get; set; }
        /// <summary>
        /// 秘钥
        /// </summary>
        public string sechkey { get; set; }
    }
}
