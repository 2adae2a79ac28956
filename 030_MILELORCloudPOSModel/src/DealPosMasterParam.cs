/*
 * Parameter bag: a soft id, begin and end dates as strings, string identifiers and a decimal
 * amount; it has no logic.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class DealPosMasterParam
    {
        public int softId { get; set; }
        public string beginDate { get; set; }
        public string endDate { get; set; }
        public string dealNo { get; set; }
        public string jh_no { get; set; }
         public string oper_id { get; set; }
        public decimal fact_amt { get; set; }
    }
}
