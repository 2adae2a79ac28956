using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 系统参数(sys_system)
    /// </summary>
    public class Sys_systemParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string sys_id { get; set; }
        public int module_id { get; set; }
        public string sys_name { get; set; }
        public string value_type { get; set; }
        public string sys_value { get; set; }
        public string sys_default { get; set; }
        public int sys_sort { get; set; }
        public string is_disp { get; set; }
        public string value_min { get; set; }
        public string value_max { get; set; }
        public string change_flag { get; set; }
        public DateTime? last_date { get; set; }
        public int last_change { get; set; }
        public string item_ver { get; set; }
    }
}
