/*
 * Pairs a row index and a bi_item with a decimal sale_amt.
 */
namespace MILELOR.Cloud.POS.Model
{
   public class KeyBroadMoreItemChgPri
    {
        public int RowIndex { get; set; }
        public bi_item Item { get; set; }
        public decimal sale_amt { get; set; }
    }
}
