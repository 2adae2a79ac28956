/*
 * Describes one membership card record for serialization: identity and contact data, balances and
 * points, credit limits, validity state and family details. Each property reads and writes one
 * private field with no checks or conversion, so values pass through exactly as given. Codes and
 * flags are stored as strings, and many flags default to "0". Amounts mostly default to 0, and
 * dates are nullable DateTime except oper_date. Two validity fields, the bool is_valid and the int
 * is_valid_type, sit beside the string valid_control, and this class does not keep them in step.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// No constructor is declared, so a new card holds only the field initializers. For example,
    /// vip_sex is "女", parent_id is "0", is_valid is false, oper_date is DateTime.MinValue, and
    /// most balances are 0.
    /// </summary>
    [Serializable]
    public class pos_t_vip_info
    {
        private string _card_id;
        /// <summary>
        /// 卡id主键::
        /// </summary>
        public string card_id
        {
            // card_id is described as the primary key yet has no default, so a fresh instance has
            // a null key until one is set.
            set { _card_id = value; }
            get { return _card_id; }
        }
        /// <summary>
        /// 卡类型::代码表 sort_type_name：card_type
        /// </summary>		
        private string _card_type;
        /// <summary>
        /// card_type holds a code string from the card_type code table, per its summary; the
        /// property does no lookup itself.
        /// </summary>
        public string card_type
        {
            set { _card_type = value; }
            get { return _card_type; }
        }
        /// <summary>
        /// 姓名::
        /// </summary>		
        private string _vip_name;
        public string vip_name
        {
            set { _vip_name = value; }
            get { return _vip_name; }
        }
        /// <summary>
        /// 性别::性别代码|同pos_t_operator性别
        /// </summary>		
        private string _vip_sex = "女";
        /// <summary>
        /// vip_sex defaults to "女" (female), so a card created without a sex value reads as female
        /// rather than null.
        /// </summary>
        public string vip_sex
        {
            set { _vip_sex = value; }
            get { return _vip_sex; }
        }
        /// <summary>
        /// 地址::
        /// </summary>		
        private string _vip_add;
        public string vip_add
        {
            set { _vip_add = value; }
            get { return _vip_add; }
        }

        /// <summary>
        /// 邮编::
        /// </summary>		
        private string _vip_zip;
        public string vip_zip
        {
            set { _vip_zip = value; }
            get { return _vip_zip; }
        }
        /// <summary>
        /// 电话::
        /// </summary>		
        private string _vip_tel;
        public string vip_tel
        {
            set { _vip_tel = value; }
            get { return _vip_tel; }
        }
        /// <summary>
        /// 电子邮件::
        /// </summary>		
        private string _vip_email;
        public string vip_email
        {
            set { _vip_email = value; }
            get { return _vip_email; }
        }
        /// <summary>
        /// 折扣::引用pos_t_cardsort
        /// </summary>
        private decimal? _vip_tax = 0;
        /// <summary>
        /// vip_tax defaults to 0 and is nullable; the rate referenced from pos_t_cardsort is not
        /// fetched here, and the property holds only what the caller assigns.
        /// </summary>
        public decimal? vip_tax
        {
            set { _vip_tax = value; }
            get { return _vip_tax; }
        }
        /// <summary>
        /// 消费总额::
        /// </summary>
        private decimal? _vip_cons_amount = 0;
        /// <summary>
        /// vip_cons_amount starts at 0 and is never accumulated by this class; callers set the
        /// total.
        /// </summary>
        public decimal? vip_cons_amount
        {
            set { _vip_cons_amount = value; }
            get { return _vip_cons_amount; }
        }
        /// <summary>
        /// 卡状态::代码表 sort_type_name：card_status
        /// </summary>
        private string _card_status;
        public string card_status
        {
            set { _card_status = value; }
            get { return _card_status; }
        }
        /// <summary>
        /// 操作员
        /// </summary>		
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作时间::
        /// </summary>
        private DateTime _oper_date;
        /// <summary>
        /// oper_date is the one non-nullable date in this class, so an unassigned card reads
        /// DateTime.MinValue instead of null.
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 开卡日期::
        /// </summary>
        private DateTime? _vip_start_date;
        public DateTime? vip_start_date
        {
            set { _vip_start_date = value; }
            get { return _vip_start_date; }
        }
        /// <summary>
        /// 失效日期::
        /// </summary>
        private DateTime? _vip_end_date;
        /// <summary>
        /// vip_start_date and vip_end_date are nullable and unchecked, so an end date earlier than
        /// the start date is stored as given.
        /// </summary>
        public DateTime? vip_end_date
        {
            set { _vip_end_date = value; }
            get { return _vip_end_date; }
        }
        /// <summary>
        /// other1::
        /// </summary>		
        private string _other1;
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// other2::
        /// </summary>		
        private string _other2;
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// other3::
        /// </summary>		
        private string _other3;
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 卡内积分::
        /// </summary>
        private decimal? _vip_integral = 0;
        /// <summary>
        /// vip_integral, integral_inout and integral_money all default to 0 and are set
        /// independently; no property adjusts the points when a redemption amount changes.
        /// </summary>
        public decimal? vip_integral
        {
            set { _vip_integral = value; }
            get { return _vip_integral; }
        }
        /// <summary>
        /// 积分抵现::
        /// </summary>
        private decimal? _integral_inout = 0;
        public decimal? integral_inout
        {
            set { _integral_inout = value; }
            get { return _integral_inout; }
        }
        /// <summary>
        /// 积分兑现日期::
        /// </summary>
        private DateTime? _inout_date;
        public DateTime? inout_date
        {
            set { _inout_date = value; }
            get { return _inout_date; }
        }
        /// <summary>
        /// 身份ID::
        /// </summary>		
        private string _card_inid;
        /// <summary>
        /// card_inid and vip_sfz are separate strings, so an identity ID and an ID-card number can
        /// be held side by side.
        /// </summary>
        public string card_inid
        {
            set { _card_inid = value; }
            get { return _card_inid; }
        }
        /// <summary>
        /// 父卡号::顶级为0
        /// </summary>
        private string _parent_id = "0";
        /// <summary>
        /// parent_id defaults to "0", the top-level marker in its summary, so a new card has no
        /// parent until one is assigned; is_parent_flag also starts at "0".
        /// </summary>
        public string parent_id
        {
            set { _parent_id = value; }
            get { return _parent_id; }
        }
        /// <summary>
        /// 超额划扣::0:否,1:是
        /// </summary>
        private string _is_saving = "0";
        /// <summary>
        /// Defaults to "0", which per the summary means no over-limit deduction; the property
        /// accepts any string, not just "0" or "1".
        /// </summary>
        public string is_saving
        {
            set { _is_saving = value; }
            get { return _is_saving; }
        }
        /// <summary>
        /// 生日::
        /// </summary>
        private DateTime? _birthday;
        /// <summary>
        /// birthday is a nullable DateTime with no default, so a missing birthday is null, not
        /// DateTime.MinValue as with oper_date.
        /// </summary>
        public DateTime? birthday
        {
            set { _birthday = value; }
            get { return _birthday; }
        }
        /// <summary>
        /// 积分兑扣::
        /// </summary>
        private decimal? _integral_money = 0;
        public decimal? integral_money
        {
            set { _integral_money = value; }
            get { return _integral_money; }
        }
        /// <summary>
        /// 低消消费引用cash_set::必须保留的余额
        /// </summary>
        private decimal? _least_cash = 0;
        /// <summary>
        /// least_cash and spare_cash start at 0 and are kept apart from give_amt, which has no
        /// initializer and reads null.
        /// </summary>
        public decimal? least_cash
        {
            set { _least_cash = value; }
            get { return _least_cash; }
        }
        /// <summary>
        /// 低消附属引用cash_set::低消附属余额(不一定退回消费)
        /// </summary>
        private decimal? _spare_cash = 0;
        public decimal? spare_cash
        {
            set { _spare_cash = value; }
            get { return _spare_cash; }
        }
        private decimal? _give_amt;
        /// <summary>
        /// 赠送余额::引用cash_set
        /// </summary>
        public decimal? give_amt
        {
            get { return _give_amt; }
            set { _give_amt = value; }
        }
        /// <summary>
        /// 消费次数::
        /// </summary>
        private decimal? _pay_num = 0;
        /// <summary>
        /// pay_num is a nullable decimal counter starting at 0, so the type does not limit counts
        /// to whole numbers.
        /// </summary>
        public decimal? pay_num
        {
            set { _pay_num = value; }
            get { return _pay_num; }
        }
        /// <summary>
        /// 积分记录::引用cash_set(0:不记录积分;1:记录积分;2:只取积分原值,不计算积分金额;3:以优惠金额积分,消费固定积分,与卡上午积分无关)
        /// </summary>
        private string _is_integral = "0";
        /// <summary>
        /// Defaults to "0", the no-points case in its summary; modes 1 to 3 exist here only as
        /// strings, and the class applies none of them.
        /// </summary>
        public string is_integral
        {
            set { _is_integral = value; }
            get { return _is_integral; }
        }
        /// <summary>
        /// 密码::
        /// </summary>		
        private string _vip_pass;
        public string vip_pass
        {
            set { _vip_pass = value; }
            get { return _vip_pass; }
        }
        /// <summary>
        /// 制卡人::
        /// </summary>		
        private string _make_man;
        public string make_man
        {
            set { _make_man = value; }
            get { return _make_man; }
        }
        /// <summary>
        /// 所在分店::
        /// </summary>		
        private string _cm_branch;
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// 储值卡::0:否,1:是
        /// </summary>
        private string _vip_save = "0";
        /// <summary>
        /// Defaults to "0", so per its summary a new card is not a stored-value card.
        /// </summary>
        public string vip_save
        {
            set { _vip_save = value; }
            get { return _vip_save; }
        }
        /// <summary>
        /// 身份证::
        /// </summary>		
        private string _vip_sfz;
        public string vip_sfz
        {
            set { _vip_sfz = value; }
            get { return _vip_sfz; }
        }
        /// <summary>
        /// 制卡时间::
        /// </summary>
        private DateTime? _make_date;
        /// <summary>
        /// make_date and make_man record card creation separately from vip_start_date and
        /// oper_date; nothing here copies one into another.
        /// </summary>
        public DateTime? make_date
        {
            set { _make_date = value; }
            get { return _make_date; }
        }
        /// <summary>
        /// 积分顺延天数::
        /// </summary>
        private int? _delay_num;
        /// <summary>
        /// delay_num is a nullable int without a default, so unlike the decimal amounts it reads
        /// null, not 0, until set.
        /// </summary>
        public int? delay_num
        {
            set { _delay_num = value; }
            get { return _delay_num; }
        }
        /// <summary>
        /// 有效控制::0:可用,1:已失效,2:冻结
        /// </summary>
        private string _valid_control;
        /// <summary>
        /// valid_control has no default, so a new card holds null, which matches none of the 0, 1
        /// or 2 codes listed in its summary.
        /// </summary>
        public string valid_control
        {
            set { _valid_control = value; }
            get { return _valid_control; }
        }
        /// <summary>
        /// 折扣金额::本日POS销售折扣金额
        /// </summary>
        private decimal? _discount_cash = 0;
        /// <summary>
        /// discount_cash starts at 0, whereas discount further down has no initializer and starts
        /// null.
        /// </summary>
        public decimal? discount_cash
        {
            set { _discount_cash = value; }
            get { return _discount_cash; }
        }
        /// <summary>
        /// 更改时间::
        /// </summary>
        private DateTime? _update_time;
        /// <summary>
        /// update_time is not refreshed by any setter; it changes only when assigned directly.
        /// </summary>
        public DateTime? update_time
        {
            set { _update_time = value; }
            get { return _update_time; }
        }
        /// <summary>
        /// 发行单位::
        /// </summary>		
        private string _publish_branch;
        /// <summary>
        /// publish_branch and cm_branch are independent branch strings, so the issuing branch and
        /// the home branch may differ.
        /// </summary>
        public string publish_branch
        {
            set { _publish_branch = value; }
            get { return _publish_branch; }
        }
        /// <summary>
        /// 最大积分::
        /// </summary>
        private decimal? _max_change = 0;
        /// <summary>
        /// max_change starts at 0 and down_flag at "0"; the class does not link the two.
        /// </summary>
        public decimal? max_change
        {
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 满额积分下载标志::0:否,1:是
        /// </summary>
        private string _down_flag = "0";
        public string down_flag
        {
            set { _down_flag = value; }
            get { return _down_flag; }
        }
        /// <summary>
        /// 可欠款标志::0:否,1:是
        /// </summary>
        private string _can_nopay = "0";
        /// <summary>
        /// Defaults to "0", which per its summary allows no credit. maxowe_amt, limit_amt and
        /// limit_num still start at 0 and are neither cleared nor checked against this flag.
        /// </summary>
        public string can_nopay
        {
            set { _can_nopay = value; }
            get { return _can_nopay; }
        }
        /// <summary>
        /// 最大欠款金额::
        /// </summary>
        private decimal? _maxowe_amt = 0;
        public decimal? maxowe_amt
        {
            set { _maxowe_amt = value; }
            get { return _maxowe_amt; }
        }
        /// <summary>
        /// 最大赊销金额::
        /// </summary>
        private decimal? _limit_amt = 0;
        public decimal? limit_amt
        {
            set { _limit_amt = value; }
            get { return _limit_amt; }
        }
        /// <summary>
        /// 最大赊销天数::
        /// </summary>
        private decimal? _limit_num = 0;
        /// <summary>
        /// limit_num holds a day count as a nullable decimal that defaults to 0.
        /// </summary>
        public decimal? limit_num
        {
            set { _limit_num = value; }
            get { return _limit_num; }
        }
        /// <summary>
        /// 阳历生日::
        /// </summary>
        private DateTime? _birthday2;
        /// <summary>
        /// birthday2 is a second birthday field stored independently of birthday; neither is
        /// derived from the other.
        /// </summary>
        public DateTime? birthday2
        {
            set { _birthday2 = value; }
            get { return _birthday2; }
        }
        /// <summary>
        /// 地区编号::引用ic_t_region
        /// </summary>
        private string _region_no = "0";
        /// <summary>
        /// region_no and income_level default to "0"; region_name further down is a separate string
        /// that is not filled from region_no here.
        /// </summary>
        public string region_no
        {
            set { _region_no = value; }
            get { return _region_no; }
        }
        /// <summary>
        /// 收入层次::收入层次编码
        /// </summary>
        private string _income_level = "0";
        public string income_level
        {
            set { _income_level = value; }
            get { return _income_level; }
        }
        /// <summary>
        /// 移动电话::
        /// </summary>		
        private string _vip_mobile;
        public string vip_mobile
        {
            set { _vip_mobile = value; }
            get { return _vip_mobile; }
        }
        /// <summary>
        /// 婚否::
        /// </summary>		
        private string _is_marriage;
        public string is_marriage
        {
            set { _is_marriage = value; }
            get { return _is_marriage; }
        }
        /// <summary>
        /// 子女1身份证::
        /// </summary>		
        private string _baby1_card;
        /// <summary>
        /// The children's records are three separate fields per child (ID card, sex code, birthday)
        /// rather than a list, so at most two children can be stored.
        /// </summary>
        public string baby1_card
        {
            set { _baby1_card = value; }
            get { return _baby1_card; }
        }
        /// <summary>
        /// 子女1性别::代码表 sort_type_name：child_sex
        /// </summary>		
        private string _baby1_sex;
        /// <summary>
        /// baby1_sex and baby2_sex are codes from the child_sex table, distinct from vip_sex, whose
        /// default is the literal "女".
        /// </summary>
        public string baby1_sex
        {
            set { _baby1_sex = value; }
            get { return _baby1_sex; }
        }
        /// <summary>
        /// 子女1生日::
        /// </summary>
        private DateTime? _baby1_birthday;
        public DateTime? baby1_birthday
        {
            set { _baby1_birthday = value; }
            get { return _baby1_birthday; }
        }
        /// <summary>
        /// 子女2身份证::
        /// </summary>		
        private string _baby2_card;
        public string baby2_card
        {
            set { _baby2_card = value; }
            get { return _baby2_card; }
        }
        /// <summary>
        /// 子女2性别::代码表 sort_type_name：child_sex
        /// </summary>		
        private string _baby2_sex;
        public string baby2_sex
        {
            set { _baby2_sex = value; }
            get { return _baby2_sex; }
        }
        /// <summary>
        /// 子女2生日::
        /// </summary>
        private DateTime? _baby2_birthday;
        public DateTime? baby2_birthday
        {
            set { _baby2_birthday = value; }
            get { return _baby2_birthday; }
        }
        /// <summary>
        /// 活跃度::代码表 sort_type_name：card_active
        /// </summary>		
        private string _vip_active;
        /// <summary>
        /// vip_active and vip_star hold codes from their code tables as plain strings; no lookup or
        /// check happens here.
        /// </summary>
        public string vip_active
        {
            set { _vip_active = value; }
            get { return _vip_active; }
        }
        /// <summary>
        /// 导购员姓名::
        /// </summary>		
        private string _vip_adviser;
        public string vip_adviser
        {
            set { _vip_adviser = value; }
            get { return _vip_adviser; }
        }
        /// <summary>
        /// 介绍人细分::
        /// </summary>		
        private string _vip_intro;
        public string vip_intro
        {
            set { _vip_intro = value; }
            get { return _vip_intro; }
        }
        /// <summary>
        /// 入会日期::
        /// </summary>
        private DateTime? _vip_initiate;
        public DateTime? vip_initiate
        {
            set { _vip_initiate = value; }
            get { return _vip_initiate; }
        }
        /// <summary>
        /// 职务::
        /// </summary>		
        private string _vip_duty;
        public string vip_duty
        {
            set { _vip_duty = value; }
            get { return _vip_duty; }
        }
        /// <summary>
        /// 会员星级::代码表 sort_type_name：vip_star
        /// </summary>		
        private string _vip_star;
        public string vip_star
        {
            set { _vip_star = value; }
            get { return _vip_star; }
        }
        /// <summary>
        /// 工作地址::
        /// </summary>		
        private string _vip_add2;
        /// <summary>
        /// vip_add2 to vip_add6 are five free-text strings whose roles are given by their
        /// summaries, with vip_add5 holding an invoice title rather than an address; none of them
        /// has a default.
        /// </summary>
        public string vip_add2
        {
            set { _vip_add2 = value; }
            get { return _vip_add2; }
        }
        /// <summary>
        /// 家庭地址::
        /// </summary>		
        private string _vip_add3;
        public string vip_add3
        {
            set { _vip_add3 = value; }
            get { return _vip_add3; }
        }
        /// <summary>
        /// 配送地址::
        /// </summary>		
        private string _vip_add4;
        public string vip_add4
        {
            set { _vip_add4 = value; }
            get { return _vip_add4; }
        }
        /// <summary>
        /// 发票抬头::
        /// </summary>		
        private string _vip_add5;
        public string vip_add5
        {
            set { _vip_add5 = value; }
            get { return _vip_add5; }
        }
        /// <summary>
        /// 其他地址::
        /// </summary>		
        private string _vip_add6;
        public string vip_add6
        {
            set { _vip_add6 = value; }
            get { return _vip_add6; }
        }
        /// <summary>
        /// 所属区域::
        /// </summary>		
        private string _viparea_no = "0";
        /// <summary>
        /// viparea_no and is_parent_flag default to "0" and are stored as plain strings.
        /// </summary>
        public string viparea_no
        {
            set { _viparea_no = value; }
            get { return _viparea_no; }
        }
        /// <summary>
        /// 是否母卡::
        /// </summary>		
        private string _is_parent_flag = "0";
        public string is_parent_flag
        {
            set { _is_parent_flag = value; }
            get { return _is_parent_flag; }
        }
        /// <summary>
        /// 微信openid::
        /// </summary>		
        private string _wx_openid;
        public string wx_openid
        {
            set { _wx_openid = value; }
            get { return _wx_openid; }
        }
        /// <summary>
        /// 有效状态::0:无效,1:有效
        /// </summary>
        private bool _is_valid;
        /// <summary>
        /// is_valid is a bool although its summary describes 0 and 1; false matches the 0 case, so
        /// a new card reads as invalid until set.
        /// </summary>
        public bool is_valid
        {
            set { this._is_valid = value; }
            get { return _is_valid; }
        }
        private int _is_valid_type;
        /// <summary>
        /// is_valid_type is an int that defaults to 0 and has no summary; it is stored separately
        /// and is not kept in step with is_valid or valid_control.
        /// </summary>
        public int is_valid_type
        {
            set { this._is_valid_type = value; }
            get { return _is_valid_type; }
        }
        /// <summary>
        /// 本地所剩储值金额
        /// </summary>
        private decimal? _local_change = 0;
        /// <summary>
        /// local_change defaults to 0 and is stored without reference to the other balance fields.
        /// </summary>
        public decimal? local_change
        {
            set { _local_change = value; }
            get { return _local_change; }
        }
        private string _face_id;
        /// <summary>
        /// 人脸ID
        /// </summary>
        public string face_id
        {
            get { return _face_id; }
            set { _face_id = value; }
        }
        /// <summary>
        /// age_no has no summary and reads null until set.
        /// </summary>
        private string _age_no;
        public string age_no
        {
            get { return _age_no; }
            set { _age_no = value; }
        }
        /// <summary>
        /// 销售方式
        /// </summary>
        private string _sale_way;
        /// <summary>
        /// sale_way and discount carry values for the current sale on the card object and have no
        /// defaults, so both read null until a caller fills them.
        /// </summary>
        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }
        /// <summary>
        /// 本次折扣
        /// </summary>
        private decimal? _discount;
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 地区名称
        /// </summary>	
        private string _region_name;
        public string region_name
        {
            set { _region_name = value; }
            get { return _region_name; }
        }
        /// <summary>
        /// owed_amt has no initializer, so an unassigned card reports null rather than 0 for its
        /// unpaid balance.
        /// </summary>
        private decimal? _owed_amt;
        /// <summary>
        /// 未付余额
        /// </summary>
        public decimal? owed_amt
        {
            get { return _owed_amt; }
            set { _owed_amt = value; }
        }
    }
}
