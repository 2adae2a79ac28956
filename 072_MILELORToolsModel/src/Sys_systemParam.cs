namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 系统参数(sys_param)
    /// </summary>
    public class Sys_systemParam
    {
        public int softid { get; set; }
        public string sys_id { get; set; }
        public string sys_value { get; set; }
        public string is_disp { get; set; }
    }
}
