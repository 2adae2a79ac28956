/*
 * Holds one payment entry with way, type and name text and an optional amount, each property
 * reading and writing its own private field without checks.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>会员付款方式类</summary>
    public class vip_pay
    {
        private string _pay_way;
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// Has no initializer, so the amount is null until set, unlike pos_pay_order, whose amount
        /// starts at 0.
        /// </summary>
        private decimal? _pay_amt;
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        /// <summary>
        /// Stored as given, so a null or empty pay_type is kept unchanged.
        /// </summary>
        private string _pay_type;
        public string pay_type
        {
            set { _pay_type = value; }
            get { return _pay_type; }
        }
        private string _pay_name;
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }
    }
}
