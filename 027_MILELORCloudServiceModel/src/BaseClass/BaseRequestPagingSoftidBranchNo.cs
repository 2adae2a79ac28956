namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 请求基类Sortid门店号
    /// </summary>
    public class BaseRequestPagingSoftidBranchNo : BaseRequestPaging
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
