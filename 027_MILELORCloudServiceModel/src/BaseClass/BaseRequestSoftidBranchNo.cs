namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类SortidBranchNo
    /// </summary>
    public class BaseRequestSoftidBranchNo : BaseRequest
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public virtual int softid { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public virtual string branch_no { get; set; }
    }
}
