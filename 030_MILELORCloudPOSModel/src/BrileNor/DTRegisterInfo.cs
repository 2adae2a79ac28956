namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// All members are strings except softid, which is a plain int and defaults to 0 when never
    /// set.
    /// </summary>
    public class DTRegisterInfo
    {
        /// <summary>
        /// 客户端名称
        /// </summary>
        public string reg_name { get; set; }
        /// <summary>
        /// 联系人
        /// </summary>
        public string reg_linkman { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string reg_province { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public string reg_city { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public string reg_area { get; set; }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string reg_tel { get; set; }
        /// <summary>
        /// 经纪人ID
        /// </summary>
        public string agent_id { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string reg_sex { get; set; }
        /// <summary>
        /// 服务项目ID
        /// </summary>
        public string item_id { get; set; }
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; }
    }
}
