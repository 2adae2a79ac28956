namespace MILELOR.Cloud.ServiceModel.Enum
{
    /// <summary>
    /// 返回错误码
    /// </summary>
    public enum ErrCodeType
    {
        /// <summary>
        /// The generic error code has the value 9999 despite its name, and success is 1000. Clients
        /// compare by value, so values must not be renumbered.
        /// </summary>
        Code0000 = 9999, // 错误
        Code1000 = 1000,// 成功
        Code1001 = 1001,// 系统异常
        Code1002 = 1002, // 请求的返回值为空
        Code1003 = 1003,//请求参数缺失
        Code1004=1004,//请求参数异常
        /// <summary>
        /// Same description as Code1003 but a different value; callers may check either one.
        /// </summary>
        Code2001=2001,//请求参数缺失

    }

}
