using System;

namespace MILELOR.Cloud.ServiceModel.Enum
{
    /// <summary>
    ///  请求方法Enum
    /// </summary>
    public enum Method
    {
        /// <summary>
        /// 请求方法GET
        /// </summary>
        GET = 0,

        /// <summary>
        /// 请求方法POST
        /// </summary>
        POST = 1,

        /// <summary>
        /// 请求方法DELETE
        /// </summary>
        DELETE = 2,
    }
}
