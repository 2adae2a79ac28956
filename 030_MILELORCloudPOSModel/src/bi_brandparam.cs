namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 下载品牌传入实体
    /// </summary>
    public partial class bi_brandparam
    {
        /// <summary>
        /// 自增序列 默认0
        /// </summary>
        public int sortid { get; set; }
        /// <summary>
        /// 第几页
        /// </summary>
        public int pageIndex { get; set; }
        /// <summary>
        /// 分页大小
        /// </summary>
        public int pageSize { get; set; }
        /// <summary>
        /// 父级品牌,树形结构 默认为空
        /// </summary>
        public string parentNo { get; set; }
        /// <summary>
        /// 是否加密
        /// </summary>
        public string sechkey { get; set; }
    }
}
