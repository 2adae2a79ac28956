using System;

namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// Defaults are set here: a Like search, page 1 and 10 rows per page, so callers only set what
    /// differs.
    /// </summary>
    public class ItemQueryRepositoryParam
    {
        /// <summary>
        /// QueryType
        /// </summary>
        public MILELOR.Cloud.POS.Model.Enum.EItemQueryType QueryType {  get; set; }
        /// <summary>
        /// 检索关键词类型
        /// </summary>
        public QueryType SearchKeyType { get; set; } = MILELOR.Cloud.POS.Model.QueryType.Like;
        /// <summary>
        /// 查询词
        /// </summary>
        public string SearchKey { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex {  get; set; } = 1;
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set;} = 10;
        /// <summary>
        /// 数值型
        /// </summary>
        public int? ItemID {  get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        public string ItemSubNo { get;set; }

        /// <summary>
        /// 中类
        /// </summary>
        public string ClsType { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// 是否获取门店
        /// </summary>
        public bool IsGetBranch { get; set; }
    }
}
