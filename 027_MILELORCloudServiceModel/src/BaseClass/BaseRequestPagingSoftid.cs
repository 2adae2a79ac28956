namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类Sort
    /// </summary>
    public class BaseRequestPagingSoftid : BaseRequestPaging
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public virtual int softid { get; set; }
    }
}
