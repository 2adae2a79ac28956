/*
 * Describes a time section (number, name, start time, memo, last change); softid defaults from
 * SysParam, and the nullable fields start null.
 */
using System;

namespace MILELOR.Food.Model
{
    public class bi_sectinfoParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public string sect_no { get; set; }
        public string sect_name { get; set; }
        public DateTime? start_time { get; set; }
        public string sect_memo { get; set; }
        public DateTime? last_date { get; set; }
        public int? last_change { get; set; }
    }
}
