/*
 * Carries softid, sheet_no, sheet_sort and pc_no, and keeps birth_date and valid_date as plain
 * strings rather than DateTime.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class pos_detail_pc
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string pc_no { get; set; }
        public string birth_date { get; set; }
        public string valid_date { get; set; }
    }
}
