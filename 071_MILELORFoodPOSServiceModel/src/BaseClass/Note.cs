using MILELOR.Food.POS.ServiceModel.Enum;

namespace MILELOR.Food.POS.ServiceModel.BaseClass
{
    /// <summary>
    /// Common request header: platform, store, terminal and version.
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// 平台编码
        /// </summary>
        public virtual int Softid { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public virtual string JhNo { get; set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public virtual VersionType VerType { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public virtual string VersionNumber { get; set; }
    }
    /// <summary>
    /// 统一返回对象
    /// </summary>
    /// <typeparam name="T">业务对象内容</typeparam>
    public class BaseResponse<T>
    {
        /// <summary>
        /// 成功标记
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// 返回消息
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Error code as a string. The ErrCodeType enum holds the known numeric values.
        /// </summary>
        public string ErrCode { get; set; }
        /// <summary>
        /// 业务数据
        /// </summary>
        public T Data { get; set; }
    }
}
