namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 上传结果实体带分页
    /// </summary>
    public partial class LastChangeResult
    {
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
        /// 下载每页大小 默认300 居住(防止洪水(大量数据同时操作))
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 没有分页返回0 有分页返回下载条码的页数
        /// </summary>
        public int PageCount { get; set; } = 0;
        /// <summary>
        /// 上传 带分页 进行比对 没有分页 <UpProductTodataRun> 中手动分页比对  
        /// < 0 由  <UpProductTodataRun> 先比对ID 再比对项目
        /// > 0 若只有一页数据，直接根据返回的数据 进行对比判读  若无(有多页) 检查后几页
        /// </summary>
        public int ServerLastChange { get; set; }
    }
}
