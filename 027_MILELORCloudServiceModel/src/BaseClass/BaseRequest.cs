namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// DB唯一标识
        /// </summary>
        public virtual string DBSoftid { get; set; }

        /// <summary>
        /// 版本类型  
        /// </summary>
        public virtual string VerType { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public virtual string VersionNumber { get; set; }

    }
}
