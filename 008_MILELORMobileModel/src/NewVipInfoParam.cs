/*
 * Carries one member-card record as a flat set of get/set properties, each backed by its own
 * private field with nothing between them. Values pass through unchanged: nothing is validated,
 * converted or computed, so any rule about formats, allowed values or how amounts relate has to be
 * kept by the code that fills or reads the object. On a new instance the strings are null and the
 * nullable numbers are null, except that init_spare_cash starts at 0, sale_man starts as "0", and
 * softid starts at 0 because it is a non-nullable Int32. No property depends on another, so they
 * can be set and read in any order.
 */
using System;

namespace MILELOR.Mobile.Model  
{
    /// <summary>
    /// Each property is independent, so setting one never updates a related one; for example,
    /// changing spare_cash leaves init_spare_cash as it was.
    /// </summary>
    public class NewVipInfoParam
    {

        //门店编号
        private Int32 _softid;
        /// <summary>
        /// Non-nullable, so a new instance reads 0 here and a caller cannot tell an unset value
        /// from a real 0, unlike the Decimal? and Int32? fields below.
        /// </summary>
        public Int32 softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        //会员卡号
        private String _card_id;
        /// <summary>
        /// Stored exactly as given, with no trimming or format check, so lookups that compare card
        /// numbers see any stray spaces or case differences.
        /// </summary>
        public String card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }
        //卡类型
        private String _card_type;
        public String card_type
        {
            get { return _card_type; }
            set { _card_type = value; }
        }
        //会员姓名
        private String _vip_name;
        public String vip_name
        {
            get { return _vip_name; }
            set { _vip_name = value; }
        }
        //性别
        private String _vip_sex;
        public String vip_sex
        {
            get { return _vip_sex; }
            set { _vip_sex = value; }
        }
        //会员地址
        private String _vip_add;
        public String vip_add
        {
            get { return _vip_add; }
            set { _vip_add = value; }
        }
        //会员邮编
        private String _vip_zip;
        public String vip_zip
        {
            get { return _vip_zip; }
            set { _vip_zip = value; }
        }
        //会员电话
        private String _vip_tel;
        public String vip_tel
        {
            get { return _vip_tel; }
            set { _vip_tel = value; }
        }
        //ViP_Email
        private String _vip_email;
        public String vip_email
        {
            get { return _vip_email; }
            set { _vip_email = value; }
        }
        //折让率
        private Decimal? _vip_tax;
        /// <summary>
        /// Nullable, so null means no value was supplied, while 0 is a real rate; code that reads
        /// this must handle both.
        /// </summary>
        public Decimal? vip_tax
        {
            get { return _vip_tax; }
            set { _vip_tax = value; }
        }
        //累计消费金额
        private Decimal? _vip_cons_amount;
        public Decimal? vip_cons_amount
        {
            get { return _vip_cons_amount; }
            set { _vip_cons_amount = value; }
        }
        //卡状态
        private String _card_status;
        public String card_status
        {
            get { return _card_status; }
            set { _card_status = value; }
        }
        //操作员
        private String _oper_id;
        public String oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        //操作时间
        private String _oper_date;
        /// <summary>
        /// Held as text rather than DateTime, so no parsing happens here; the format is whatever
        /// the caller sends, and sorting or comparing these values works character by character,
        /// not by date.
        /// </summary>
        public String oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        //消费起始日期
        private String _vip_start_date;
        /// <summary>
        /// Like the end date below, this is free text; nothing here checks that the start comes
        /// before the end.
        /// </summary>
        public String vip_start_date
        {
            get { return _vip_start_date; }
            set { _vip_start_date = value; }
        }
        //消费终止日期
        private String _vip_end_date;
        public String vip_end_date
        {
            get { return _vip_end_date; }
            set { _vip_end_date = value; }
        }
        //其他1
        private String _other1;
        public String other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        //其他2
        private String _other2;
        public String other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }
        //其他3
        private String _other3;
        public String other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }
        //积分
        private Decimal? _vip_integral;
        public Decimal? vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }
        //兑换积分
        private Decimal? _integral_inout;
        public Decimal? integral_inout
        {
            get { return _integral_inout; }
            set { _integral_inout = value; }
        }
        //积分兑现日期
        private String _inout_date;
        public String inout_date
        {
            get { return _inout_date; }
            set { _inout_date = value; }
        }
        //初始门店
        private String _card_inid;
        public String card_inid
        {
            get { return _card_inid; }
            set { _card_inid = value; }
        }
        //介绍人
        private String _parent_id;
        public String parent_id
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }
        //是否储值卡
        private String _is_saving;
        /// <summary>
        /// Held as a string, not a bool, so any text is accepted and the meaning of each value is
        /// left to the callers.
        /// </summary>
        public String is_saving
        {
            get { return _is_saving; }
            set { _is_saving = value; }
        }
        //会员生日
        private String _birthday;
        public String birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }
        //积分抵现
        private Decimal? _integral_money;
        public Decimal? integral_money
        {
            get { return _integral_money; }
            set { _integral_money = value; }
        }
        //最低保留金
        private Decimal? _least_cash;
        public Decimal? least_cash
        {
            get { return _least_cash; }
            set { _least_cash = value; }
        }
        //储值卡余额
        private Decimal? _spare_cash;
        public Decimal? spare_cash
        {
            get { return _spare_cash; }
            set { _spare_cash = value; }
        }
        //储值卡次数
        private Decimal? _pay_num;
        /// <summary>
        /// Stored as Decimal?, so a fractional count such as 2.5 is accepted as given.
        /// </summary>
        public Decimal? pay_num
        {
            get { return _pay_num; }
            set { _pay_num = value; }
        }
        //是否会员卡
        private String _is_integral;
        public String is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }
        private String _vip_pass;
        /// <summary>
        /// Plain string that the getter and setter pass through unchanged; whatever is assigned is
        /// returned as is.
        /// </summary>
        public String vip_pass
        {
            get { return _vip_pass; }
            set { _vip_pass = value; }
        }
        //发卡员
        private String _make_man;
        public String make_man
        {
            get { return _make_man; }
            set { _make_man = value; }
        }
        //发卡门市
        private String _cm_branch;
        public String cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }
        //储值卡卡号
        private String _vip_save;
        public String vip_save
        {
            get { return _vip_save; }
            set { _vip_save = value; }
        }
        //身份证号
        private String _vip_sfz;
        public String vip_sfz
        {
            get { return _vip_sfz; }
            set { _vip_sfz = value; }
        }
        //发卡时间
        private String _make_date;
        public String make_date
        {
            get { return _make_date; }
            set { _make_date = value; }
        }
        //会员卡延长天数
        private Int32? _delay_num;
        /// <summary>
        /// Nullable, unlike softid, so null here means no value and 0 is a real number of days.
        /// </summary>
        public Int32? delay_num
        {
            get { return _delay_num; }
            set { _delay_num = value; }
        }
        //(年度会员制专用)有效控制('不限制'、'半日限制'、'本日限制'、'本月限制'、'本年限制'，不允许为空)
        private String _valid_control;
        /// <summary>
        /// The setter does no checking, so null, an empty string or any text outside the listed
        /// choices is stored as given.
        /// </summary>
        public String valid_control
        {
            get { return _valid_control; }
            set { _valid_control = value; }
        }
        //固定折扣率
        private Decimal? _discount_cash;
        public Decimal? discount_cash
        {
            get { return _discount_cash; }
            set { _discount_cash = value; }
        }
        //更新时间
        private String _update_time;
        public String update_time
        {
            get { return _update_time; }
            set { _update_time = value; }
        }
        //发布门市编码
        private String _publish_branch;
        public String publish_branch
        {
            get { return _publish_branch; }
            set { _publish_branch = value; }
        }
        //金额设置
        private Decimal? _max_change;
        public Decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }
        private String _down_flag;
        /// <summary>
        /// Plain string with no logic attached; the class gives it no fixed set of values.
        /// </summary>
        public String down_flag
        {
            get { return _down_flag; }
            set { _down_flag = value; }
        }
        //会员日会员可否欠款
        private String _can_nopay;
        public String can_nopay
        {
            get { return _can_nopay; }
            set { _can_nopay = value; }
        }
        //按天授权额
        private Decimal? _maxowe_amt;
        public Decimal? maxowe_amt
        {
            get { return _maxowe_amt; }
            set { _maxowe_amt = value; }
        }
        //按月授权金额
        private Decimal? _limit_amt;
        public Decimal? limit_amt
        {
            get { return _limit_amt; }
            set { _limit_amt = value; }
        }
        //按月授权笔数
        private Decimal? _limit_num;
        public Decimal? limit_num
        {
            get { return _limit_num; }
            set { _limit_num = value; }
        }
        //会员阳历生日
        private String _birthday2;
        /// <summary>
        /// Kept apart from birthday; setting one does not fill or convert the other, so the two can
        /// disagree.
        /// </summary>
        public String birthday2
        {
            get { return _birthday2; }
            set { _birthday2 = value; }
        }
        //区域编码
        private String _region_no;
        public String region_no
        {
            get { return _region_no; }
            set { _region_no = value; }
        }
        //经济收入状况
        private String _income_level;
        public String income_level
        {
            get { return _income_level; }
            set { _income_level = value; }
        }
        //会员手机
        private String _vip_mobile;
        /// <summary>
        /// Separate from vip_tel, and both are free text, so neither is checked for digits or
        /// length.
        /// </summary>
        public String vip_mobile
        {
            get { return _vip_mobile; }
            set { _vip_mobile = value; }
        }
        //婚姻状况1:已婚2:未婚
        private String _is_marriage;
        /// <summary>
        /// Only the two codes in the comment above are described, but any string, including null,
        /// is accepted.
        /// </summary>
        public String is_marriage
        {
            get { return _is_marriage; }
            set { _is_marriage = value; }
        }
        //宝宝1身份证
        private String _baby1_card;
        /// <summary>
        /// The children are held in two fixed groups of fields rather than a collection, so the
        /// record has room for two at most.
        /// </summary>
        public String baby1_card
        {
            get { return _baby1_card; }
            set { _baby1_card = value; }
        }
        //宝宝1性别
        private String _baby1_sex;
        public String baby1_sex
        {
            get { return _baby1_sex; }
            set { _baby1_sex = value; }
        }
        //宝宝1生日
        private String _baby1_birthday;
        public String baby1_birthday
        {
            get { return _baby1_birthday; }
            set { _baby1_birthday = value; }
        }
        //宝宝2身份证
        private String _baby2_card;
        public String baby2_card
        {
            get { return _baby2_card; }
            set { _baby2_card = value; }
        }
        //宝宝2性别
        private String _baby2_sex;
        public String baby2_sex
        {
            get { return _baby2_sex; }
            set { _baby2_sex = value; }
        }
        //宝宝2生日
        private String _baby2_birthday;
        public String baby2_birthday
        {
            get { return _baby2_birthday; }
            set { _baby2_birthday = value; }
        }
        //活动
        private String _vip_active;
        public String vip_active
        {
            get { return _vip_active; }
            set { _vip_active = value; }
        }
        //顾问
        private String _vip_adviser;
        public String vip_adviser
        {
            get { return _vip_adviser; }
            set { _vip_adviser = value; }
        }
        //介绍人属性
        private String _vip_intro;
        public String vip_intro
        {
            get { return _vip_intro; }
            set { _vip_intro = value; }
        }
        //申请人
        private String _vip_initiate;
        public String vip_initiate
        {
            get { return _vip_initiate; }
            set { _vip_initiate = value; }
        }
        //首要责任
        private String _vip_duty;
        public String vip_duty
        {
            get { return _vip_duty; }
            set { _vip_duty = value; }
        }
        //管家
        private String _vip_star;
        public String vip_star
        {
            get { return _vip_star; }
            set { _vip_star = value; }
        }
        //会员区域
        private String _viparea_no;
        public String viparea_no
        {
            get { return _viparea_no; }
            set { _viparea_no = value; }
        }
        //是否父会员
        private String _is_parent_flag;
        public String is_parent_flag
        {
            get { return _is_parent_flag; }
            set { _is_parent_flag = value; }
        }
        //初始储值卡余额
        private Decimal? _init_spare_cash = 0;
        public Decimal? init_spare_cash
        {
            get { return _init_spare_cash; }
            set { _init_spare_cash = value; }
        }
        //支付方式
        private String _pay_way;
        public String pay_way
        {
            get { return _pay_way; }
            set { _pay_way = value; }
        }
        //数据库脸谱存储主键
        private String _face_id;
        public String face_id
        {
            get { return _face_id; }
            set { _face_id = value; }
        }

        //用于陈列激励统计
        private String _sale_man = "0";
        public String sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        //openid
        private string _openid;
        public string openid
        {
            get { return _openid; }
            set { _openid = value; }
        }
        //非积分发卡赠送金额
        private decimal? _give_amt;
        /// <summary>
        /// Written with the lower-case decimal keyword, which is the same type as the Decimal used
        /// elsewhere in the class.
        /// </summary>
        public decimal? give_amt
        {
            get { return _give_amt; }
            set { _give_amt = value; }
        }

    }
}
