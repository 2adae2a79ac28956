/*
 * Holds a softid, sheet and order numbers, and a nullable amount.
 */
namespace MILELOR.Food.Model
{
    public class BaseAmt
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string order_no { get; set; }
        public decimal? amt { get; set; }
    }
}
