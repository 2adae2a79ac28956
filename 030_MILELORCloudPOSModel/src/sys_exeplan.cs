using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 执行计划
    /// </summary>
    public class sys_exeplan
    {
        public int softid { get; set; }
        public string oper_id { get; set; }
        public DateTime start_date { get; set; }
        public DateTime end_date { get; set; }
        public string start_time { get; set; }
        public string end_time { get; set; }
        public string status { get; set; }
    }
}
