/*
 * Holds one payment row of a cashier deal: the deal number and type, the payment way and two
 * nullable amounts, with softid as a plain int. Both amounts start at decimal zero rather than
 * null, so a new row reads 0 until set, though assigning null is still allowed.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// pos_dealflownotLogin:收银主表
    /// </summary>	
    public partial class pos_dealflow
    {
        public pos_dealflow()
        { }
        #region Model
        private int _softid;
        private string _deal_no;
        private string _deal_type;
        private string _pay_way;
        /// <summary>
        /// The M suffix makes this a decimal literal, and its trailing zeros keep a scale of 8, so
        /// the untouched value formats as 0.00000000.
        /// </summary>
        private decimal? _pay_amt = 0.00000000M;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string deal_no
        {
            set { _deal_no = value; }
            get { return _deal_no; }
        }
        public string deal_type
        {
            set { _deal_type = value; }
            get { return _deal_type; }
        }
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        /// <summary>
        /// 抹零金额
        /// </summary>
        private decimal? _up_amt = 0.00000000M;
        public decimal? up_amt
        {
            set { _up_amt = value; }
            get { return _up_amt; }
        }
        #endregion Model
    }
}
