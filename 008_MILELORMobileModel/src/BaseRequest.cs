namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// The members are virtual so derived request types can override them. All of them are null
    /// until set.
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// 数据库标识,表示该请求连接的服务器
        /// </summary>
        public virtual string DB { set; get; }

        /// <summary>
        /// 版本类型,表示连接的服务类型
        /// </summary>
        public virtual string VerType { set; get; }

        /// <summary>
        /// 版本号
        /// </summary>
        public virtual string VerNum { set; get; }
    }
}
