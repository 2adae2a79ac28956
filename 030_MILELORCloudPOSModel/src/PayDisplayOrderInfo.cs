/*
 * Carries the Accepted, GiveChange, Receivable and ZCAmt decimal amounts plus a flow number, and
 * does no calculation itself.
 */
using System.ComponentModel.DataAnnotations;




namespace MILELOR.Cloud.POS.Model
{
    public class PayDisplayOrderInfo
    {
        public decimal Accepted { get; set; }
        public decimal GiveChange { get; set; }
        public decimal Receivable { get; set; }
        public decimal ZCAmt { get; set; }
        public string FlowNo { get; set; }

    }
}
