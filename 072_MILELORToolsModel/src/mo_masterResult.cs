/*
 * One header row of the out-store master list carried by DOutStoreMasterResult. It holds sheet
 * numbers, two branch numbers with their names, an amount, three dates, flags, operator and
 * deal-man fields, and a guid.
 */
using System;

namespace MILELOR.Tools.Model
{
    public class mo_masterResult
    {
        public int? softid { set; get; }
        public string sheet_no { set; get; }
        public string bn_sheet { set; get; }
        public string branch_no { set; get; }
        public string d_branch_no { set; get; }
        public string mi_flag { set; get; }
        /// <summary>
        /// The amount, the dates and guid are nullable, so unset values read as null rather than
        /// zero.
        /// </summary>
        public decimal? sheet_amt { set; get; }
        public string oper_id { set; get; }
        public string deal_man { set; get; }
        public DateTime? oper_date { set; get; }
        public DateTime? pay_date { set; get; }
        public DateTime? approve_date { set; get; }
        public string approve_flag { set; get; }
        public string m_memo { set; get; }
        public int? guid { set; get; }
        public string branch_name { set; get; }
        public string d_branch_name { set; get; }
        public string oper_name { set; get; }
        public string deal_man_name { set; get; }
    }
}
