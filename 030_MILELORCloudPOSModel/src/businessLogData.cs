/*
 * Keeps an in-memory, process-wide list of log records, each holding a sheet number, an item id,
 * two price values and two JSON strings. The parameterless constructor fills the software id and
 * branch number from SysPara and stamps the current time. The other constructor takes every value,
 * the time included, from its caller.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public static class businessLogData
    {
         
        /// <summary>
        /// Starts as an empty list rather than null, but the public setter lets any caller replace
        /// it, null included.
        /// </summary>
        public static List<businessLog> Data { get; set; } = new List<businessLog>();
    }
    public class businessLog
    {

        /// <summary>
        /// Local time with seven fractional-second digits; zero-padded fields keep string order
        /// equal to time order. Both constructors overwrite this value.
        /// </summary>
        public string oper_date { get; set; } = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
        public businessLog()
        {
            // SysPara is read once here, so later changes to it leave existing records unchanged.
            this.softid = SysPara.softid;
            this.branch_no = SysPara.BranchNo;
            this.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fffffff");
        }


        /// <summary>
        /// Copies each argument as given, without checks; a null _oper_date leaves oper_date null
        /// instead of the current time.
        /// </summary>
        public businessLog(int? _softid, string _branch_no, string _sheet_no, int _item_id, string _unit_type, string _vip_type, string _spec_type, string _spec_sheet, string _is_integral, decimal _vip_integral, decimal _preprc, decimal _currprc, string _description, string _oper_date, string _preResultjson, string _resultjson)
        {
            softid = _softid;
            branch_no = _branch_no;
            sheet_no = _sheet_no;
            item_id = _item_id;
            unit_type = _unit_type;
            vip_type = _vip_type;
            spec_type = _spec_type;
            spec_sheet = _spec_sheet;
            is_integral = _is_integral;
            vip_integral = _vip_integral;
            preprc = _preprc;
            currprc = _currprc;
            description = _description;
            oper_date = _oper_date;
            resultjson = _resultjson;
            preResultjson = _preResultjson;
        }
        public int? softid { get; set; }
        public string branch_no { get; set; }
        public string sheet_no { get; set; }
        public int item_id { get; set; }
        public string description { get; set; }
        public string unit_type { get; set; }
        public string vip_type { get; set; }
        public string spec_type { get; set; }
        public string spec_sheet { get; set; }
        public string is_integral { get; set; }
        public decimal vip_integral { get; set; }
        public decimal preprc { get; set; }
        public decimal currprc { get; set; }
        public string preResultjson { get; set; }
        public string resultjson { get; set; }
    }
}
