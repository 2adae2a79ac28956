/*
 * Holds the request values and the result totals of a report as two separate shapes with no
 * behaviour of their own. Each property reads and writes its private backing field directly, with
 * no validation, conversion or cross-field check. A caller fills a JinXiaoReportParam and reads a
 * JinXiaoReportResult, but nothing in this code links the two or computes one from the other.
 * Because every member is a value type or a string, a new instance holds 0, 0m or null until
 * someone assigns it.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 进销存报表
    /// </summary>
    public class JinXiaoReportParam
    {
        /// <summary>
        /// Plain int, so an unset softid reads 0 and cannot be told apart from an explicit 0.
        /// GoodsOthersParam.softid is int? and so can report "not supplied" as null.
        /// </summary>
        private int _softid;
        /// <summary>
        /// softid
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// Dates are kept as strings and are not parsed here. Any text, including an empty string
        /// or a malformed value, is stored unchanged.
        /// </summary>
        private string _start_date;
        /// <summary>
        /// start_date
        /// </summary>
        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        /// <summary>
        /// Nothing compares end_date with start_date. A pair such as start "b" and end "a" is
        /// accepted as-is, so any range check has to happen where the values are consumed.
        /// </summary>
        private string _end_date;
        /// <summary>
        /// end_date
        /// </summary>
        public string end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        /// <summary>
        /// Stored verbatim and null until assigned. No check ties it to login_branch or oper_no.
        /// </summary>
        private string _branch_jg;
        /// <summary>
        /// branch_jg
        /// </summary>
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }

        /// <summary>
        /// The operator value is independent of the branch fields. Setting one does not clear or
        /// validate another.
        /// </summary>
        private string _oper_no;
        /// <summary>
        /// oper_no
        /// </summary>
        public string oper_no
        {
            get { return _oper_no; }
            set { _oper_no = value; }
        }

        /// <summary>
        /// Stays null on a fresh instance. A consumer that builds a query from it must handle that
        /// case.
        /// </summary>
        private string _login_branch;
        /// <summary>
        /// login_branch
        /// </summary>
        public string login_branch
        {
            get { return _login_branch; }
            set { _login_branch = value; }
        }
    }


    /// <summary>
    /// 进销存报表结果集
    /// </summary>
    public class JinXiaoReportResult
    {
        /// <summary>
        /// Counters in this class are int and measures are decimal. Fields whose names end in _nums
        /// or _num, plus new_vip and use_vip, are int. Those ending in _qty, _amt, _integral, _use
        /// or _cost are decimal. An int caps at 2,147,483,647, while decimal stores base-10 values
        /// such as 0.1 exactly.
        /// </summary>
        private int _pi_nums;
        /// <summary>
        /// pi_nums
        /// </summary>
        public int pi_nums
        {
            get { return _pi_nums; }
            set { _pi_nums = value; }
        }

        /// <summary>
        /// A paired quantity and amount are independent. Setting pi_qty does not change pi_amt, and
        /// no unit price is derived from them here.
        /// </summary>
        private decimal _pi_qty;
        /// <summary>
        /// pi_qty
        /// </summary>
        public decimal pi_qty
        {
            get { return _pi_qty; }
            set { _pi_qty = value; }
        }

        private decimal _pi_amt;
        /// <summary>
        /// pi_amt
        /// </summary>
        public decimal pi_amt
        {
            get { return _pi_amt; }
            set { _pi_amt = value; }
        }

        /// <summary>
        /// The ret and ro prefixes differ between the count and the quantity/amount fields. Use the
        /// names as they stand, because renaming one would break any code or mapping that matches
        /// by name.
        /// </summary>
        private int _ret_nums;
        /// <summary>
        /// ret_nums
        /// </summary>
        public int ret_nums
        {
            get { return _ret_nums; }
            set { _ret_nums = value; }
        }

        private decimal _ro_qty;
        /// <summary>
        /// ro_qty
        /// </summary>
        public decimal ro_qty
        {
            get { return _ro_qty; }
            set { _ro_qty = value; }
        }

        private decimal _ro_amt;
        /// <summary>
        /// ro_amt
        /// </summary>
        public decimal ro_amt
        {
            get { return _ro_amt; }
            set { _ro_amt = value; }
        }

        /// <summary>
        /// This is the third count/quantity/amount trio after the pi and ret/ro groups. Each value
        /// is set on its own, and none defaults to anything but zero.
        /// </summary>
        private int _in_nums;
        /// <summary>
        /// in_nums
        /// </summary>
        public int in_nums
        {
            get { return _in_nums; }
            set { _in_nums = value; }
        }

        private decimal _in_qty;
        /// <summary>
        /// in_qty
        /// </summary>
        public decimal in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }

        private decimal _in_amt;
        /// <summary>
        /// in_amt
        /// </summary>
        public decimal in_amt
        {
            get { return _in_amt; }
            set { _in_amt = value; }
        }

        /// <summary>
        /// new_vip and use_vip are int counters even though their names lack the _nums suffix the
        /// other counters use.
        /// </summary>
        private int _new_vip;
        /// <summary>
        /// new_vip
        /// </summary>
        public int new_vip
        {
            get { return _new_vip; }
            set { _new_vip = value; }
        }

        private int _use_vip;
        /// <summary>
        /// use_vip
        /// </summary>
        public int use_vip
        {
            get { return _use_vip; }
            set { _use_vip = value; }
        }

        /// <summary>
        /// fill_nums and exg_nums are counts, while fill_amt below is their decimal companion. No
        /// relation between count and amount is enforced.
        /// </summary>
        private int _fill_nums;
        /// <summary>
        /// fill_nums
        /// </summary>
        public int fill_nums
        {
            get { return _fill_nums; }
            set { _fill_nums = value; }
        }

        private int _exg_nums;
        /// <summary>
        /// exg_nums
        /// </summary>
        public int exg_nums
        {
            get { return _exg_nums; }
            set { _exg_nums = value; }
        }

        private decimal _fill_amt;
        /// <summary>
        /// fill_amt
        /// </summary>
        public decimal fill_amt
        {
            get { return _fill_amt; }
            set { _fill_amt = value; }
        }

        /// <summary>
        /// vipgive_amt and vippay_amt are separate decimals. Nothing here sums them or checks one
        /// against the other.
        /// </summary>
        private decimal _vipgive_amt;
        /// <summary>
        /// vipgive_amt
        /// </summary>
        public decimal vipgive_amt
        {
            get { return _vipgive_amt; }
            set { _vipgive_amt = value; }
        }

        private decimal _vippay_amt;
        /// <summary>
        /// vippay_amt
        /// </summary>
        public decimal vippay_amt
        {
            get { return _vippay_amt; }
            set { _vippay_amt = value; }
        }

        private int _vippay_nums;
        /// <summary>
        /// vippay_nums
        /// </summary>
        public int vippay_nums
        {
            get { return _vippay_nums; }
            set { _vippay_nums = value; }
        }

        /// <summary>
        /// The integral values are decimal rather than int, so fractional values survive unchanged.
        /// For example, 12.5 stays 12.5.
        /// </summary>
        private decimal _vip_integral;
        /// <summary>
        /// vip_integral
        /// </summary>
        public decimal vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }

        private decimal _exg_integral;
        /// <summary>
        /// exg_integral
        /// </summary>
        public decimal exg_integral
        {
            get { return _exg_integral; }
            set { _exg_integral = value; }
        }

        /// <summary>
        /// spare_use and give_use sit beside spare_amt and sparegive_amt as four independent
        /// decimals. None of them is computed from the others.
        /// </summary>
        private decimal _spare_use;
        /// <summary>
        /// spare_use
        /// </summary>
        public decimal spare_use
        {
            get { return _spare_use; }
            set { _spare_use = value; }
        }

        private decimal _give_use;
        /// <summary>
        /// give_use
        /// </summary>
        public decimal give_use
        {
            get { return _give_use; }
            set { _give_use = value; }
        }

        private decimal _spare_amt;
        /// <summary>
        /// spare_amt
        /// </summary>
        public decimal spare_amt
        {
            get { return _spare_amt; }
            set { _spare_amt = value; }
        }

        private decimal _sparegive_amt;
        /// <summary>
        /// sparegive_amt
        /// </summary>
        public decimal sparegive_amt
        {
            get { return _sparegive_amt; }
            set { _sparegive_amt = value; }
        }

        /// <summary>
        /// gift_getnums is plural, while gift_outnum below is singular. Both are int counts, and
        /// the asymmetric spelling must be kept exactly wherever these names are matched.
        /// </summary>
        private int _gift_getnums;
        /// <summary>
        /// gift_getnums
        /// </summary>
        public int gift_getnums
        {
            get { return _gift_getnums; }
            set { _gift_getnums = value; }
        }

        private decimal _gift_getamt;
        /// <summary>
        /// gift_getamt
        /// </summary>
        public decimal gift_getamt
        {
            get { return _gift_getamt; }
            set { _gift_getamt = value; }
        }

        private int _gift_outnum;
        /// <summary>
        /// gift_outnum
        /// </summary>
        public int gift_outnum
        {
            get { return _gift_outnum; }
            set { _gift_outnum = value; }
        }

        /// <summary>
        /// gift_outcost and gift_outamt are both stored as given. No margin or difference is
        /// calculated between them.
        /// </summary>
        private decimal _gift_outcost;
        /// <summary>
        /// gift_outcost
        /// </summary>
        public decimal gift_outcost
        {
            get { return _gift_outcost; }
            set { _gift_outcost = value; }
        }

        private decimal _gift_outamt;
        /// <summary>
        /// gift_outamt
        /// </summary>
        public decimal gift_outamt
        {
            get { return _gift_outamt; }
            set { _gift_outamt = value; }
        }

        /// <summary>
        /// The possale, posret and pos groups each carry their own qty, amt and nums. pos_qty is
        /// not derived from possale_qty and posret_qty. For example, sale 10 and return 2 leave
        /// pos_qty at 0 unless it is set to 8 explicitly.
        /// </summary>
        private decimal _possale_qty;
        /// <summary>
        /// possale_qty
        /// </summary>
        public decimal possale_qty
        {
            get { return _possale_qty; }
            set { _possale_qty = value; }
        }

        private decimal _possale_amt;
        /// <summary>
        /// possale_amt
        /// </summary>
        public decimal possale_amt
        {
            get { return _possale_amt; }
            set { _possale_amt = value; }
        }

        private int _possale_nums;
        /// <summary>
        /// possale_nums
        /// </summary>
        public int possale_nums
        {
            get { return _possale_nums; }
            set { _possale_nums = value; }
        }

        private decimal _posret_qty;
        /// <summary>
        /// posret_qty
        /// </summary>
        public decimal posret_qty
        {
            get { return _posret_qty; }
            set { _posret_qty = value; }
        }

        private decimal _posret_amt;
        /// <summary>
        /// posret_amt
        /// </summary>
        public decimal posret_amt
        {
            get { return _posret_amt; }
            set { _posret_amt = value; }
        }

        private int _posret_nums;
        /// <summary>
        /// posret_nums
        /// </summary>
        public int posret_nums
        {
            get { return _posret_nums; }
            set { _posret_nums = value; }
        }

        private decimal _pos_qty;
        /// <summary>
        /// pos_qty
        /// </summary>
        public decimal pos_qty
        {
            get { return _pos_qty; }
            set { _pos_qty = value; }
        }

        private decimal _pos_amt;
        /// <summary>
        /// pos_amt
        /// </summary>
        public decimal pos_amt
        {
            get { return _pos_amt; }
            set { _pos_amt = value; }
        }

        private int _pos_nums;
        /// <summary>
        /// pos_nums
        /// </summary>
        public int pos_nums
        {
            get { return _pos_nums; }
            set { _pos_nums = value; }
        }

        /// <summary>
        /// posvip_nums counts alongside posvip_amt and posvipret_amt. No net vip amount is kept, so
        /// a reader wanting one must subtract the two themselves.
        /// </summary>
        private int _posvip_nums;
        /// <summary>
        /// posvip_nums
        /// </summary>
        public int posvip_nums
        {
            get { return _posvip_nums; }
            set { _posvip_nums = value; }
        }

        private decimal _posvip_amt;
        /// <summary>
        /// posvip_amt
        /// </summary>
        public decimal posvip_amt
        {
            get { return _posvip_amt; }
            set { _posvip_amt = value; }
        }

        private decimal _posvipret_amt;
        /// <summary>
        /// posvipret_amt
        /// </summary>
        public decimal posvipret_amt
        {
            get { return _posvipret_amt; }
            set { _posvipret_amt = value; }
        }

        /// <summary>
        /// The posgive fields are a separate trio. Their quantities are not folded into pos_qty or
        /// possale_qty by this class.
        /// </summary>
        private decimal _posgive_qty;
        /// <summary>
        /// posgive_qty
        /// </summary>
        public decimal posgive_qty
        {
            get { return _posgive_qty; }
            set { _posgive_qty = value; }
        }

        private decimal _posgive_amt;
        /// <summary>
        /// posgive_amt
        /// </summary>
        public decimal posgive_amt
        {
            get { return _posgive_amt; }
            set { _posgive_amt = value; }
        }

        private int _posgive_nums;
        /// <summary>
        /// posgive_nums
        /// </summary>
        public int posgive_nums
        {
            get { return _posgive_nums; }
            set { _posgive_nums = value; }
        }

        /// <summary>
        /// pf_qty and pfgive_qty are held separately. A combined quantity is not formed here.
        /// </summary>
        private int _pf_nums;
        /// <summary>
        /// pf_nums
        /// </summary>
        public int pf_nums
        {
            get { return _pf_nums; }
            set { _pf_nums = value; }
        }

        private decimal _pf_qty;
        /// <summary>
        /// pf_qty
        /// </summary>
        public decimal pf_qty
        {
            get { return _pf_qty; }
            set { _pf_qty = value; }
        }

        private decimal _pfgive_qty;
        /// <summary>
        /// pfgive_qty
        /// </summary>
        public decimal pfgive_qty
        {
            get { return _pfgive_qty; }
            set { _pfgive_qty = value; }
        }

        private decimal _pf_amt;
        /// <summary>
        /// pf_amt
        /// </summary>
        public decimal pf_amt
        {
            get { return _pf_amt; }
            set { _pf_amt = value; }
        }

        /// <summary>
        /// pfret_nums, pfret_qty and pfret_amt mirror the pf group for returns as independent
        /// values.
        /// </summary>
        private int _pfret_nums;
        /// <summary>
        /// pfret_nums
        /// </summary>
        public int pfret_nums
        {
            get { return _pfret_nums; }
            set { _pfret_nums = value; }
        }

        private decimal _pfret_qty;
        /// <summary>
        /// pfret_qty
        /// </summary>
        public decimal pfret_qty
        {
            get { return _pfret_qty; }
            set { _pfret_qty = value; }
        }

        private decimal _pfret_amt;
        /// <summary>
        /// pfret_amt
        /// </summary>
        public decimal pfret_amt
        {
            get { return _pfret_amt; }
            set { _pfret_amt = value; }
        }

        /// <summary>
        /// pftot_nums and pftot_amt are plain stored fields. They do not follow pf_amt and
        /// pfret_amt automatically. For example, pf_amt 100 and pfret_amt 30 leave pftot_amt at 0
        /// until it is assigned.
        /// </summary>
        private int _pftot_nums;
        /// <summary>
        /// pftot_nums
        /// </summary>
        public int pftot_nums
        {
            get { return _pftot_nums; }
            set { _pftot_nums = value; }
        }

        private decimal _pftot_amt;
        /// <summary>
        /// pftot_amt
        /// </summary>
        public decimal pftot_amt
        {
            get { return _pftot_amt; }
            set { _pftot_amt = value; }
        }
    }
}
