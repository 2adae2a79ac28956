/*
 * Carries deal query values as settable properties, and System is imported only for DateTime.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class pos_t_deal_nowParam
    {
        /// <summary>
        /// Unlike softid in PiFaReportParam, this one is non-nullable and defaults to 0.
        /// </summary>
        public int softid { get; set; }
        public string deal_no { get; set; }
        public string jh { get; set; }
        public string branch_no { get; set; }
        public string oper_id { get; set; }
        public string work_group { get; set; }
        /// <summary>
        /// Nullable times let a missing start or end stay null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? start_time { get; set; }
        public DateTime? end_time { get; set; }
        public decimal? coin_amt { get; set; }
        public decimal? coin_rate { get; set; }
        public string coin_no { get; set; }
        public string approve_flag { get; set; }
        public string up_flag { get; set; }
    }
}
