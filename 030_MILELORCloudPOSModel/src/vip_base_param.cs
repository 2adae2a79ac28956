namespace MILELOR.Cloud.POS.Model
{
    public class vip_base_param
    {
        public int softid { get; set; }
        /// <summary>
        /// 会员账号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 搜索
        /// </summary>
        public string sech_key { get; set; }
    }

    public class vip_date_param : vip_base_param
    {
        /// <summary>
        /// yyyy-MM-dd 开始日期 结束必须有值，才能选择结束时间
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// yyyy-MM-dd 结束时间
        /// </summary>
        public string end_date { get; set; }
    }

    /// <summary>
    /// Adds no fields; it exists as a separate parameter type for history queries.
    /// </summary>
    public class vip_his_param : vip_date_param
    {

    }
}
