namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 下载参数实体 带分页
    /// 关于下载每页长度是通用的吗？ 下载库存的时候遇到响应大于10M的解决了
    /// </summary>
    public partial class DownLoadParam
    {
        //请求信息
        /// <summary>
        /// 商户平台编号
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 分店号
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 数据表名 比如:bi_item
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 下载每页大小 第几页
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        ///  下载每页大小 最大（）
        /// </summary>
        public int MaxPages { get; set; }
        /// <summary>
        ///  下载每页大小 最大1
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 小于云端版本号 上传的版本号(>0) 用此版本号查询对应的最新版本号
        /// </summary>
        public int iMinChange { get; set; }

        /// <summary>
        /// 大于云端版本号 上传的版本号(>0) 用此版本号查询对应的最新版本号
        /// </summary>
        public int iMaxChange { get; set; }
        /// <summary>
        /// An extra filter sent with the page request; iMinChange and iMaxChange set the version
        /// range.
        /// </summary>
        public string sWhere { get; set; }
    }
}
