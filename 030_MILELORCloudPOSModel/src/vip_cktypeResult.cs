/*
 * Holds one record of prices, rates and flags as field-backed properties, plus a ck_status
 * auto-property. Numeric values are nullable and not checked against each other. Flags are free
 * strings with no fixed value set, so their meaning has to be settled where they are read.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-卡型资料Result类
    /// </summary>
    public class vip_cktypeResult
    {
        private int _softid;
        private string _ck_type;
        private string _ck_name;
        /// <summary>
        /// sale_prc and low_prc are independent: a sale_prc of 50 with a low_prc of 80 is stored as
        /// given.
        /// </summary>
        private decimal? _sale_prc;
        private decimal? _low_prc;
        /// <summary>
        /// xstc_rate, fwtc_amt and integral_rate are decimal? and unscaled; no range such as 0 to 1
        /// is enforced.
        /// </summary>
        private decimal? _xstc_rate;
        private decimal? _fwtc_amt;
        private decimal? _integral_rate;
        /// <summary>
        /// limit_flag and valid_flag accept any string, including null and empty.
        /// </summary>
        private string _limit_flag;
        private string _valid_flag;

        /// <summary>
        /// softid is a plain int and reads 0 until set.
        /// </summary>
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
        public string ck_name
        {
            set { _ck_name = value; }
            get { return _ck_name; }
        }
        public decimal? sale_prc
        {
            set { _sale_prc = value; }
            get { return _sale_prc; }
        }
        public decimal? low_prc
        {
            set { _low_prc = value; }
            get { return _low_prc; }
        }
        public decimal? xstc_rate
        {
            set { _xstc_rate = value; }
            get { return _xstc_rate; }
        }
        public decimal? fwtc_amt
        {
            set { _fwtc_amt = value; }
            get { return _fwtc_amt; }
        }
        public decimal? integral_rate
        {
            set { _integral_rate = value; }
            get { return _integral_rate; }
        }
        public string limit_flag
        {
            set { _limit_flag = value; }
            get { return _limit_flag; }
        }
        public string valid_flag
        {
            set { _valid_flag = value; }
            get { return _valid_flag; }
        }
        /// <summary>
        /// 次卡类型状态; "00" is a disabled type (042 FrmCKRefund leaves it out)
        /// </summary>
        public string ck_status { get; set; }
    } //end Class
} //end namespace
