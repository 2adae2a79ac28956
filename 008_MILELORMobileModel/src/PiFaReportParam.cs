/*
 * Carries report query filters as plain auto-properties with no logic, so other code sets and
 * reads every field.
 */
namespace MILELOR.Mobile.Model
{
    public class PiFaReportParam
    {
        /// <summary>
        /// Nullable, so an unset value stays null rather than defaulting to 0.
        /// </summary>
        public int? softid { get; set; }
        public string branch_type { get; set; }
        public string branch_no { get; set; }
        public string deal_man { get; set; }
        /// <summary>
        /// Dates are held as strings, and no format is checked here.
        /// </summary>
        public string beginDate { get; set; }
        public string endDate { get; set; }
        public string del_flag { get; set; }
        public string item_display_flag { get; set; }
        public string approve_flag { get; set; }
        public string type_no { get; set; }
        public string cust_no { get; set; }
        public string sech_key { get; set; }
        public string item_name { get; set; }
        public string clsno_type { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string item_brandname { get; set; }
        /// <summary>
        /// Non-nullable, so both paging values default to 0 when not set.
        /// </summary>
        public int pageIndex { get; set; }
        public int page_count { get; set; }
    }
}
