/*
 * hardinfobase carries guid, softid, branch, operator and jh_no. hardinfo adds machine, system and
 * disk details along with oper and compile dates. The hard_setModel and sw_setModel constructors
 * copy subsets of hardinfo's fields.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class hardinfobase
    {
        public string guid { get; set; }

        public int softid { get; set; }

        public string branch_no { get; set; }

        public string oper_id { get; set; }
        public string jh_no { get; set; }
      

    }
    public class hardinfo : hardinfobase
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

        /// <summary>
        /// Free space is long, so values beyond int range fit.
        /// </summary>
        public long sysfreespace { get; set; }

        public long freespace { get; set; }

        public string cpu { get; set; }

        public string board { get; set; }

        /// <summary>
        /// oper_date and compile_date are non-nullable, so when unset they hold DateTime.MinValue.
        /// </summary>
        public DateTime oper_date { get; set; }

        public DateTime compile_date { get; set; }

        public string memo { get; set; }

        public string device_type { get; set; } = "PC";
    }
}
