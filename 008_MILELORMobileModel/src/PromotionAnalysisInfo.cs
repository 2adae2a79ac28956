/*
 * Defines two small result types that share a softid int, which reads 0 when unset; the dates are
 * nullable, and there are no other defaults and no logic.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class bi_t_dmperiods_infoResult
    {
        public int softid { get; set; }
        public string peridos_no { get; set; }
        public string dm_memo { get; set; }
        public DateTime? start_date { get; set; }
        public DateTime? end_date { get; set; }
    }
    public class dm_resultResult
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
    }
}
