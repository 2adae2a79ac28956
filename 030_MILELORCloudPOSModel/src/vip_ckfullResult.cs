/*
 * Holds one row of counts and amounts as field-backed properties with no validation or arithmetic.
 * buy_nums is a plain int, while pay_amt, give_nums and give_integral are nullable.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-次卡满减赠送明细Result类
    /// </summary>
    public class vip_ckfullResult
    {
        private int _softid;
        private string _ck_type;
        /// <summary>
        /// An unset buy_nums reads 0, but an unset give_nums reads null, so the two defaults
        /// differ.
        /// </summary>
        private int _buy_nums;
        /// <summary>
        /// pay_amt and give_integral are decimal?, keeping null apart from 0m.
        /// </summary>
        private decimal? _pay_amt;
        private int? _give_nums;
        private decimal? _give_integral;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string ck_type
        {
            set { _ck_type = value; }
            get { return _ck_type; }
        }
        public int buy_nums
        {
            set { _buy_nums = value; }
            get { return _buy_nums; }
        }
        public decimal? pay_amt
        {
            set { _pay_amt = value; }
            get { return _pay_amt; }
        }
        public int? give_nums
        {
            set { _give_nums = value; }
            get { return _give_nums; }
        }
        public decimal? give_integral
        {
            set { _give_integral = value; }
            get { return _give_integral; }
        }
    } //end Class
} //end namespace
