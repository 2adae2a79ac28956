namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 用于封装 JsonResult
    /// </summary>
    public class ResultByT<T>
    {
        /// <summary>
        /// 执行结果
        /// </summary>
        private bool _result; public bool b_result { get { return _result; } set { _result = value; } }
        /// <summary>
        /// 消息
        /// </summary>
        private string _msg; public string err_mag { get { return _msg; } set { _msg = value; } }
        /// <summary>
        /// 代码
        /// </summary>
        private string _code; public string err_code { get { return _code; } set { _code = value; } }
        /// <summary>
        /// 业务数据（由业务决定，服务端返回数据字段）
        /// </summary>
        private T _data; public T data { get { return _data; } set { _data = value; } }
    }
}
