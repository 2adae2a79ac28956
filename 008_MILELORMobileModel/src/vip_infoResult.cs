/*
 * Holds a member record as get/set properties over private fields with no logic. Several fields
 * hold display names beside their codes, such as viptype_name beside viptype_no and
 * pub_branch_name beside pub_branch. Dates such as birth_date, start_date, end_date and pub_date
 * are plain strings, so their format is whatever the caller supplies, and nothing here parses or
 * compares them. Is_Datevalid is a separate stored bool, not computed from those dates. Unlike
 * pos_detail, the class has no [Serializable] attribute, so binary serializers that require it
 * will reject it.
 */
namespace MILELOR.Mobile.Model
{
    public class vip_infoResult
    {
        /// <summary>
        /// softid is nullable, so a new object reads null rather than 0.
        /// </summary>
        private int? _softid;
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _vip_no;
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }

        /// <summary>
        /// Starts null, so callers that loop over it must check for null first. An empty array
        /// yields no values at all.
        /// </summary>
        private string[] _vip_nos;
        /// <summary>
        /// 仅用于查询,一次搜索多个卡头，多个值用；分隔
        /// </summary>
        public string[] vip_nos
        {
            set { _vip_nos = value; }
            get { return _vip_nos; }
        }

        private string _vipin_id;
        public string vipin_id
        {
            set { _vipin_id = value; }
            get { return _vipin_id; }
        }
        private string _vip_pass;
        public string vip_pass
        {
            set { _vip_pass = value; }
            get { return _vip_pass; }
        }
        private string _viptype_no;
        public string viptype_no
        {
            set { _viptype_no = value; }
            get { return _viptype_no; }
        }
        private string _vip_name;
        public string vip_name
        {
            set { _vip_name = value; }
            get { return _vip_name; }
        }
        private string _vip_sex;
        public string vip_sex
        {
            set { _vip_sex = value; }
            get { return _vip_sex; }
        }
        private string _vip_addr;
        public string vip_addr
        {
            set { _vip_addr = value; }
            get { return _vip_addr; }
        }
        private string _vip_zip;
        public string vip_zip
        {
            set { _vip_zip = value; }
            get { return _vip_zip; }
        }
        private string _vip_tel;
        public string vip_tel
        {
            set { _vip_tel = value; }
            get { return _vip_tel; }
        }
        private string _vip_mobile;
        public string vip_mobile
        {
            set { _vip_mobile = value; }
            get { return _vip_mobile; }
        }
        private string _vip_fax;
        public string vip_fax
        {
            set { _vip_fax = value; }
            get { return _vip_fax; }
        }
        private string _vip_email;
        public string vip_email
        {
            set { _vip_email = value; }
            get { return _vip_email; }
        }
        private string _vip_qq;
        public string vip_qq
        {
            set { _vip_qq = value; }
            get { return _vip_qq; }
        }
        private string _vip_wx;
        public string vip_wx
        {
            set { _vip_wx = value; }
            get { return _vip_wx; }
        }
        /// <summary>
        /// birth_date and birth_date2 are independent strings. Setting one leaves the other as it
        /// was, and neither is checked to come before the other.
        /// </summary>
        private string _birth_date;
        public string birth_date
        {
            set { _birth_date = value; }
            get { return _birth_date; }
        }

        private string _birth_date2;

        public string birth_date2
        {
            get { return _birth_date2; }
            set { _birth_date2 = value; }
        }

        /// <summary>
        /// vip_status and vip_status_name are stored separately, so changing the code does not
        /// update the name. The same holds for viptype_no with viptype_name and for pub_branch with
        /// pub_branch_name.
        /// </summary>
        private string _vip_status;
        /// <summary>
        /// 会员状态门店零售才有（0-正常|1-挂失）
        /// </summary>
        public string vip_status
        {
            set { _vip_status = value; }
            get { return _vip_status; }
        }
        private string _valid_flag;
        public string valid_flag
        {
            set { _valid_flag = value; }
            get { return _valid_flag; }
        }
        /// <summary>
        /// start_date and end_date are strings, so comparing them as text orders them correctly
        /// only when both use the same fixed-width format. For example, "2" sorts after "10".
        /// </summary>
        private string _start_date;
        public string start_date
        {
            set { _start_date = value; }
            get { return _start_date; }
        }
        private string _end_date;
        public string end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }

        /// <summary>
        /// Is_Datevalid is a plain bool that reads false until set. Changing start_date or end_date
        /// does not refresh it.
        /// </summary>
        private bool _Is_Datevalid;

        public bool Is_Datevalid
        {
            get { return _Is_Datevalid; }
            set { _Is_Datevalid = value; }
        }
        /// <summary>
        /// vip_totamt, vip_integral and spare_amt start null, and nothing here adds to them. Values
        /// held in add_cash, give_amt, jiajian_integral and jiajian_cons_amount never change them
        /// within this class.
        /// </summary>
        private decimal? _vip_totamt;
        public decimal? vip_totamt
        {
            set { _vip_totamt = value; }
            get { return _vip_totamt; }
        }
        private string _is_integral;
        public string is_integral
        {
            set { _is_integral = value; }
            get { return _is_integral; }
        }
        private decimal? _vip_integral;
        public decimal? vip_integral
        {
            set { _vip_integral = value; }
            get { return _vip_integral; }
        }
        /// <summary>
        /// sale_nums is a nullable int that starts null, so a count of zero and an unset count are
        /// distinct states.
        /// </summary>
        private int? _sale_nums;
        public int? sale_nums
        {
            set { _sale_nums = value; }
            get { return _sale_nums; }
        }
        /// <summary>
        /// is_spare and spare_amt are set independently, and no rule here ties a non-null amount to
        /// a particular is_spare value.
        /// </summary>
        private string _is_spare;
        public string is_spare
        {
            set { _is_spare = value; }
            get { return _is_spare; }
        }
        private decimal? _spare_amt;
        public decimal? spare_amt
        {
            set { _spare_amt = value; }
            get { return _spare_amt; }
        }
        private string _pub_branch;
        public string pub_branch
        {
            set { _pub_branch = value; }
            get { return _pub_branch; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private string _pub_date;
        public string pub_date
        {
            set { _pub_date = value; }
            get { return _pub_date; }
        }
        private string _vip_memo;
        public string vip_memo
        {
            set { _vip_memo = value; }
            get { return _vip_memo; }
        }
        private string _py_code;
        public string py_code
        {
            set { _py_code = value; }
            get { return _py_code; }
        }

        private string _viparea_no;
        /// <summary>
        ///会员区域
        /// </summary>
        public string viparea_no
        {
            get { return _viparea_no; }
            set { _viparea_no = value; }
        }
        /// <summary>
        /// least_amt is a nullable decimal with no link to spare_amt or vip_totamt in this class.
        /// </summary>
        private decimal? _least_amt;
        public decimal? least_amt
        {
            set { _least_amt = value; }
            get { return _least_amt; }
        }

        /// <summary>
        /// //会员类别名称
        /// </summary>
        private string _viptype_name;

        public string viptype_name
        {
            get { return _viptype_name; }
            set { _viptype_name = value; }
        }

        /// <summary>
        /// 发卡门店名称
        /// </summary>
        private string _pub_branch_name;

        public string pub_branch_name
        {
            get { return _pub_branch_name; }
            set { _pub_branch_name = value; }
        }

        /// <summary>
        /// 会员状态名称
        /// </summary>
        private string _vip_status_name;

        public string vip_status_name
        {
            get { return _vip_status_name; }
            set { _vip_status_name = value; }
        }

        private string _pay_way_name;

        public string pay_way_name
        {
            get { return _pay_way_name; }
            set { _pay_way_name = value; }
        }

        private decimal? _add_cash;
        /// <summary>
        /// 额外赠送金额
        /// </summary>
        public decimal? add_cash
        {
            get { return _add_cash; }
            set { _add_cash = value; }
        }

        private decimal? _give_amt;
        /// <summary>
        /// 加减出批次扣款金额
        /// </summary>
        public decimal? give_amt
        {
            get { return _give_amt; }
            set { _give_amt = value; }
        }

        private string _add_memo;
        /// <summary>
        /// 加减充值备注
        /// </summary>
        public string add_memo
        {
            get { return _add_memo; }
            set { _add_memo = value; }
        }

        private decimal? _jiajian_integral;
        /// <summary>
        /// 加减出批次增加|扣减的积分
        /// </summary>
        public decimal? jiajian_integral
        {
            get { return _jiajian_integral; }
            set { _jiajian_integral = value; }
        }
        private decimal? _jiajian_cons_amount;
        /// <summary>
        /// 加减出批次增加|扣减的消费金额
        /// </summary>
        public decimal? jiajian_cons_amount
        {
            get { return _jiajian_cons_amount; }
            set { _jiajian_cons_amount = value; }
        }
        /// <summary>
        /// jiajian_type is a non-nullable int, so it reads 0 until set. The setter accepts any int,
        /// including values outside the listed codes.
        /// </summary>
        private int _jiajian_type;
        /// <summary>
        /// 加减操作类型（1-为会员增加发卡赠送|2-为会员手工增加积分|3-为会员手工扣减积分|4-为会员手工增加余额|5-为会员手工扣减余额|
        /// 6-延长会员有效期|7-增加消费金额|8-扣减消费金额|9-注销会员）
        /// </summary>
        public int jiajian_type
        {
            get { return _jiajian_type; }
            set { _jiajian_type = value; }
        }

        /// <summary>
        /// deal_no starts null and is not generated here, so a caller must supply it.
        /// </summary>
        private string _deal_no;
        /// <summary>
        /// 储值卡-交易批次
        /// </summary>
        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

        /// <summary>
        /// isUse is a non-nullable int that reads 0 on a new object, and nothing here limits it to
        /// 0 or 1.
        /// </summary>
        private int _isUse;
        /// <summary>
        /// //0-停用;1-启用(存储过程返回记录时只会找启用的)
        /// </summary>
        public int isUse
        {
            get { return _isUse; }
            set { _isUse = value; }
        }

        /// <summary>
        /// amount_length starts null, so a caller rounding with it, as in Math.Round(amt,
        /// amount_length.Value), must first handle the null case. Otherwise .Value throws
        /// InvalidOperationException.
        /// </summary>
        private int? _amount_length;
        /// <summary>
        /// 金额精度 
        /// </summary>
        public int? amount_length
        {
            get { return _amount_length; }
            set { _amount_length = value; }
        }
        private string _jh_no;

        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }


        /// <summary>
        /// pay_way starts null. This property does not apply the fallback its summary describes; it
        /// returns null until set.
        /// </summary>
        private string _pay_way;
        /// <summary>
        /// 储值卡支付方式 //为空时会先查询lkp_system的默认支付方式，最后的默认支付方式是"5"
        /// </summary>
        public string pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }

        /// <summary>
        /// ids is a single string that starts null, and nothing here splits or checks it.
        /// </summary>
        private string _ids;
        public string ids
        {
            get { return _ids; }
            set { _ids = value; }
        }
    }
}
