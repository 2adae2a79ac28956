namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 上传参数实体
    /// </summary>
    public partial class LastChangeParam
    {
        /// <summary>
        /// 商户平台编号必填
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 分店号 必填
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 数据表名 必填
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// 下载每页大小 默认300 居住(防止洪水(大量数据同时操作))
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 上传的版本号(>0) 用此版本号查询对应的最新版本号
        /// </summary>
        public int iLocalChange { set; get; }

        /// <summary>
        /// An extra filter condition sent with the request.
        /// </summary>
        public string sWhere { get; set; }
    }
}
