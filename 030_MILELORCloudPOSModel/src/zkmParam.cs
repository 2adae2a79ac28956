/*
 * Filter values for a promotion query: company id, store, sheet number, a date range held as
 * strings, and a promotion code.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class zkmParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string sheet_no { get; set; }
        
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string zkm { get; set; }

    }
}
