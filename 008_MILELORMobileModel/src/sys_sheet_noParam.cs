/*
 * Carries sheet settings as auto-properties with no logic of its own, and every value can be left
 * null.
 */
namespace MILELOR.Mobile.Model
{
    public class sys_sheet_noParam
    {
        /// <summary>
        /// These are nullable ints, so a value that was never set stays null rather than defaulting
        /// to zero.
        /// </summary>
        public int? softid { get; set; }
        public string sheet_id { get; set; }
        public string sheet_name { get; set; }
        public string date_format { get; set; }
        public int? flow_num { get; set; }

        public string item_ver { get; set; }
        public string current_branch_no { get; set; }

        public string sheet_date { get; set; }
        public string sheet_no_other { get; set; }

    }

}
