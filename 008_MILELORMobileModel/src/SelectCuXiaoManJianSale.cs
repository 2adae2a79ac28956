/*
 * Holds an item number with its quantity and two prices, all decimal, with no behaviour.
 */
namespace MILELOR.Mobile.Model
{
    public class SelectCuXiaoManJianSale
    {
        public string item_no { get; set; }
        public decimal sale_qnty { get; set; }
        public decimal source_price { get; set; }
        public decimal sale_price { get; set; }
    }
}
