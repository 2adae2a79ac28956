using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay
    {
        /// <summary>
        /// What the sale screen hands back to the pay screen's ItemDiscount event (FrmMain2.frm_ItemDiscount):
        /// the rebuilt sale lines, the new total and the discount kind applied.
        /// </summary>
        public class DiscountItemInfo
        {
            public List<pos_detail> details { get; set; }

            public decimal disPay { get; set; }

            public DisType disType { get; set; }
        }
    }
}
