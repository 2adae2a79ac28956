namespace MILELOR.Cloud.ServiceModel.BaseClass
{
    /// <summary>
    /// 返回实体基类
    /// </summary>
    public class BaseResponse<T>
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 错误信息说明
        /// </summary>
        public string ErrMsg { get; set; }

        /// <summary>
        /// 错误的代码
        /// </summary>
        public string ErrCode { get; set; }

        /// <summary>
        /// 相应逻辑
        /// </summary>
        public T Data { get; set; }
    }
}
