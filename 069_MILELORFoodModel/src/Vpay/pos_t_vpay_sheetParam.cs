/*
 * Holds a payment sheet record in which branchNo and softid copy SysParam.BranchNo and
 * SysParam.softId when the object is built, and every other field starts null. oper_date is held
 * as a string, so parsing and format are left to the code that fills or reads it.
 */
namespace MILELOR.Food.Model.Vpay
{
    public class pos_t_vpay_sheetParam : IParam
    {
        public string branchNo { get; set; } = SysParam.BranchNo;
        private int _softid = SysParam.softId;
        public int softid { get { return _softid; } set { _softid = value; } }
        private string _flow_no;
        public string flow_no { get { return _flow_no; } set { _flow_no = value; } }
        private string _order_no;
        public string order_no { get { return _order_no; } set { _order_no = value; } }
        private string _platorderno;
        public string platorderno { get { return _platorderno; } set { _platorderno = value; } }
        private string _other1;
        public string other1 { get { return _other1; } set { _other1 = value; } }
        private string _status_flag;
        public string status_flag { get { return _status_flag; } set { _status_flag = value; } }
        /// <summary>
        /// Unlike the amounts in most classes here, pay_amt has no default and starts null.
        /// </summary>
        private decimal? _pay_amt;
        public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; } }
        private string _oper_date;
        public string oper_date { get { return _oper_date; } set { _oper_date = value; } }
        private string _pay_way;
        public string pay_way { get { return _pay_way; } set { _pay_way = value; } }
    }

}
