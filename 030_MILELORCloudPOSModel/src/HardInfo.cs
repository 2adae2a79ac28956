/*
 * Describes a machine snapshot record. The base constructor stamps each new object with softid,
 * branch_no, jh_no and oper_id, read from SysPara's static values at that moment. SysPara must
 * therefore be filled before any object is created, and later changes to SysPara never reach
 * objects already built. The constructor does not set guid. The derived type adds hardware, OS,
 * disk, network, version and date fields.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class HardInfoBase
    {
        public HardInfoBase()
        {
            this.softid = SysPara.softid;
            this.branch_no = SysPara.BranchNo;
            this.jh_no = SysPara.Jh;
            this.oper_id = SysPara.operId;
        }
        public string guid { get; set; }
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        public string jh_no { get; set; }
    }

    public class HardInfo : HardInfoBase
    {
        public int item_id { get; set; }
        public string computername { get; set; }
        public string memory { get; set; }
        public string systype { get; set; }
        public string user_name { get; set; }
        public string diskid { get; set; }
        public string ip { get; set; }
        public string mac { get; set; }
        public string winver { get; set; }
        public string appver { get; set; }
        public long sysfreespace { get; set; }
        public long freespace { get; set; }
        public string cpu { get; set; }
        public string board { get; set; }
        /// <summary>
        /// Starts as "PC" unless the caller sets it, so records that never assign it still carry a
        /// device type.
        /// </summary>
        public string device_type { get; set; } = "PC";
        public DateTime oper_date { get; set; }
        public DateTime compile_date { get; set; }
        public string memo { get; set; }
    }
}
