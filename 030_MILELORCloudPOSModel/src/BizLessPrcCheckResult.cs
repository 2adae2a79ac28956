/*
 * Holds a price check: BizLessPrcCheckPrc carries an item name with RealPrc, in_prc, lowsale_prc
 * and org_prc, and BizLessPrcResult returns a question flag, message, remark, whether the price
 * changed and the resulting RealPrc.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class BizLessPrcCheckPrc
    {
        public string Name { get; set; }
        public decimal RealPrc { get; set; }
        public decimal in_prc { get; set; }
        public decimal lowsale_prc { get; set; }
        public decimal org_prc { get; set; }
    }

    public class BizLessPrcResult
    {
        public bool Question { get; set; }
        public string Message { get; set; }
        public string Remark { get; set; }
        public bool IsChangedPrc { get; set; }
        public decimal RealPrc { get; set; }
    }

}
