/*
 * Extends BaseRequest with page position and size for paged queries.
 */
namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类是否分页人<方向下兼容>
    /// </summary>
    public class BaseRequestPaging : BaseRequest
    {
        public virtual int PageIndex { get; set; }

        public virtual int PageSize { get; set; }

        /// <summary>
        /// Defaults to true unless a caller clears it.
        /// </summary>
        public virtual bool IsDataCount { get; set; } = true;
    }
}
