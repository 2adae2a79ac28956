/*
 * Groups sheet, branch, operator, amount, vip and company values with a list of oo_detailResult
 * lines, and has no logic of its own.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class posGiftParam
    {
        public int? softid { get; set; }

        public string sheet_no { get; set; }

        public string branch_no { get; set; }

        /// <summary>
        /// cons_amt is nullable, so it can be left unset. sale_amt, needpay_amt and vip_integral
        /// are not, and they default to 0.
        /// </summary>
        public decimal? cons_amt { get; set; }

        public string oper_id { get; set; }

        public string m_memo { get; set; }
        public string vip_no { get; set; }

        public int vip_integral { get; set; }
        public string card_type { get; set; }

        public decimal sale_amt { get; set; }

        public decimal needpay_amt { get; set; }


        public List<oo_detailResult> details { get; set; }

        public string company { get; set; }

        public string flow_from  { get; set; }
    }
}
