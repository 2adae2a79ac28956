/*
 * Describes one bug log entry: its message and memo, its type and status, item_ver, and the
 * branch, operator, guid and login details it came from.
 */
using System;

namespace MILELOR.Food.Model
{
    public class log_bugParam
    {
        /// <summary>
        /// Only softid is prefilled; bug_id and update_time are nullable and stay null until set.
        /// </summary>
        public int? softid { get; set; } = SysParam.softId;
        public int? bug_id { get; set; }
        public DateTime? update_time { get; set; }
        public string bug_msg { get; set; }
        public string bug_memo { get; set; }
        public string guid { get; set; }
        public string bug_type { get; set; }//BUG类型，0系统BUG，1upload，2网站反馈
        public string item_ver { get; set; }
        public string status { get; set; }//状态 N,新建，P处理中，F已反馈
        public string login_pt { get; set; }
        public string branch_no { get; set; }
        public string Oper_id { get; set; }
        public string login_ip { get; set; }
    }
}
