namespace MILELOR.Food.Model
{
    /// <summary>
    /// 信息显示出
    /// </summary>
    public class ShowMsgInfo
    {
        /// <summary>
        /// The defaults come from SysParam when the object is built; OperDate is kept as plain
        /// text, not a DateTime.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 操作ID
        /// </summary>
        public int IState { set; get; }

        /// <summary>
        /// 消息阐述
        /// </summary>
        public string MsgStr { set; get; }

        /// <summary>
        /// 输出消息
        /// </summary>
        public bool MsgBool { set; get; }

        /// <summary>
        /// 时间日期
        /// </summary>
        public string OperDate { set; get; }
    }
}
