namespace MILELOR.Food.Model
{
    /// <summary>
    /// 短信验证
    /// </summary>
    public class SendCommonTELMsg:IParam
    {
        /// <summary>
        /// 公司id
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 门店表
        /// </summary>
        public string branch_jg { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string operId { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        public string content { get; set; }
    }
}
