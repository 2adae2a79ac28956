namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 操作员类型
    /// </summary>
    public class yd_sa_t_operator_i_type
    {
        public int softid { get; set; }
        public string oper_type { get; set; }
        public string oper_name { get; set; }
        public string oper_status { get; set; }
    }
}
