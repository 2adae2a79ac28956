namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类表DB标识Sortid
    /// </summary>
    public class BaseRequestSoftid : BaseRequest
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public virtual int softid { get; set; }
    }
}
