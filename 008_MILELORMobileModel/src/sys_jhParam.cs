namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Settings and filter for a till. branch_nos and jh_nos each hold several branch or till
    /// numbers, alongside the single-value branch_no and jh_no.
    /// </summary>
    public class sys_jhParam
    {
        /// <summary>
        /// softid is nullable, so a caller can leave it unset. Null stays distinct from zero.
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 机号名称
        /// </summary>
        public string jh_name { get; set; }
        /// <summary>
        /// 机号地址
        /// </summary>
        public string jh_address { get; set; }
        /// <summary>
        /// 机号绑定电话
        /// </summary>
        public string jh_terminal { get; set; }
        /// <summary>
        /// 机号绑定电话2
        /// </summary>
        public string jh_terminal2 { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string jh_state { get; set; }
        /// <summary>
        /// 上机离机时间
        /// </summary>
        public int? last_change { get; set; }
        /// <summary>
        /// 门店集
        /// </summary>
        public string[] branch_nos { get; set; }
        /// <summary>
        /// 机号集合
        /// </summary>
        public string[] jh_nos { get; set; }
    }
}
