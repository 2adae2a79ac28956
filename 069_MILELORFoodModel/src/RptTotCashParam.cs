
/*
 * Carries a cash report query (softid, branch, start and end dates, deal_no, DataState) and
 * defines the returned row: pay type, pay way, its name, amount and report operator. The dates are
 * plain strings, so their format is whatever the caller sends.
 */
namespace MILELOR.Food.Model
{
    public class RptTotCashParam : IParam
    {
        public int softid {get;set;}
        public string branch_jg { get; set; }
        public string startdate { get; set; }
        public string enddate { get; set; }
        public string deal_no { get; set; }
        public DataState State { get; set; }
    }

    public class RptTotCashResult
    {
        //付款分类
        public string pay_type { get; set; }

        //付款方式
        public string pay_way { get; set; }

        //付款方式名称
        public string pay_name { get; set; }

        //金额
        public decimal pay_amt { get; set; }

        //报表员
        public string oper_id { get; set; }

        //报表员名称
        public string oper_name { get; set; }
    }

}
