namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类SoftidBranchNoJh
    /// </summary>
    public class BaseRequestSoftidBranchNoJh : BaseRequest
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public virtual int softid { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string branch_no { get; set; }

        /// <summary>
        /// 机号
        /// </summary>
        public virtual string jh_no { get; set; }
    }
}
