namespace MILELOR.Food.Model
{
    /// <summary>
    /// softid is kept as a string here, unlike the int softid on most other models, so
    /// SysParam.softId is converted with ToString when the object is built.
    /// </summary>
    public class SendMsgparam : IParam
    {
        /// <summary>
        /// 端软软件ID
        /// </summary>
        public string softid { get; set; } = SysParam.softId.ToString();
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 消息内容
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 操作人员ID
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string phone { get; set; }
    }
}
