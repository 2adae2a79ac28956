/*
 * Holds one DataCount integer, a base for paged response data.
 */
namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 相应逻辑基类
    /// </summary>
    public class BaseResponsePagingRep
    {
        public int DataCount { get; set; }
    }
}
