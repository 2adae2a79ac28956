/*
 * Holds a debt record whose money fields each start at 0.00 instead of null, so arithmetic on a
 * new object yields zero, though any setter can still store null. It also carries two independent
 * selection markers and a set of query fields. Nothing in the class derives one amount from
 * another, so values such as needpay_amt and settleneedpay_amt must be computed and set by the
 * caller.
 */
using System;


namespace MILELOR.Food.Model.VipDebt
{
    public class rp_vipdebtParam : IParam
    {
        public string vip_no { get; set; }
        public DateTime? oper_date { get; set; }
        public string sheet_no { get; set; }
        private decimal? _debt_amt = 0.00M;
        public decimal? debt_amt { get { return _debt_amt; } set { _debt_amt = value; } }
        private decimal? _free_amt = 0.00M;
        public decimal? free_amt { get { return _free_amt; } set { _free_amt = value; } }
        private decimal? _settle_amt = 0.00M;
        public decimal? settle_amt { get { return _settle_amt; } set { _settle_amt = value; } }
        private decimal? _needpay_amt = 0.00M;
        public decimal? needpay_amt { get { return _needpay_amt; } set { _needpay_amt = value; } }
        private decimal? _settleneedpay_amt = 0.00M;
        public decimal? settleneedpay_amt { get { return _settleneedpay_amt; } set { _settleneedpay_amt = value; } }
        public string settle_flag { get; set; }
        public string settle_flagname { get; set; }
        private decimal? _settlefree_amt = 0.00M;
        public decimal? settlefree_amt { get { return _settlefree_amt; } set { _settlefree_amt = value; } }
        public string settlesheet_no { get; set; }
        private decimal? _pay_amt = 0.00M;
        public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; } }
        /// <summary>
        /// bChecked reads and writes _bCheck, and Checked reads and writes _Checked; the two are
        /// not kept in sync, so setting bChecked true leaves Checked at 0.
        /// </summary>
        private bool _bCheck = false;

        public bool bChecked { get { return _bCheck; } set { _bCheck = value; } }
        private int _Checked = 0;

        public int Checked { get { return _Checked; } set { _Checked = value; } }
        public string querType { get; set; }
        public string querValue { get; set; }
        public DateTime? Query_dateStart { get; set; }
        public DateTime? Query_dateEnd { get; set; }
        /// <summary>
        /// overAmt also starts at 0.00 and has no link to the other amounts.
        /// </summary>
        private decimal? _overAmt = 0.00M;
        public decimal? overAmt { get { return _overAmt; } set { _overAmt = value; } }

        public int softid { get; set; } = SysParam.softId;
    }
}
