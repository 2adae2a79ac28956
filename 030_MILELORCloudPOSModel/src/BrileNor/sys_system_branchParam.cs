/*
 * Holds one parameter value of the system settings for a branch, keyed by software ID, branch and
 * sys_id, with change tracking fields.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    public class sys_system_branchParam
    {
        public Nullable<int> softid { get; set; }
        public string branch_no { get; set; }
        public string sys_id { get; set; }
        public string sys_value { get; set; }
       
        public Nullable<DateTime> last_date { get; set; }
        public Nullable<int> last_change { get; set; }

        public string bwPayNo { get; set; }
        public string bwPayPwd { get; set; }
    }
}
