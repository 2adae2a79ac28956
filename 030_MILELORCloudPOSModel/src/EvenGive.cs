using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 买赠促销单
    /// </summary>
    public class EvenGive
    {
        public string sheet_no { get; set; }
        public string clsbrand_flag { get; set; }
        public string clsbrand_no { get; set; }
        public decimal moreValue { get; set; }
        public int item_id { get; set; }
        public bool IsIntegral { get; set; }
        public string give_type { get; set; }
        public int give_Itemid { get; set; }
        public decimal give_amtqty { get; set; }
        public decimal addAmt { get; set; }
        public List<pos_specresult_give> gList { get; set; }
    }
}
