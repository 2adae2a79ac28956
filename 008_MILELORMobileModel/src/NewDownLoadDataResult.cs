/*
 * Carries per-table download details under a softid and table name: two 64-bit change counters, a
 * 32-bit record count and the table data as a string.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class NewDownLoadDataResult
    {
        public int softid { get; set; }
        public string sTablename { get; set; }
        public Int64 iMaxChange { get; set; }
        public Int64 iLocalChange { get; set; }
        public Int32 iRecordCount { get; set; }
        public string sDataTable { get; set; }
    }
}
