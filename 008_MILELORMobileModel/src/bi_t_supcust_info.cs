/*
 * Holds one supplier or customer record as a mutable, serializable object, and no accessor does
 * any checking or logic. Each property reads and writes its own private field. Field initializers
 * set the defaults for a new instance, so a record built in code starts with flag strings such as
 * "1" and "0", zero amounts and the construction time in update_time rather than nulls. Six
 * numbered groups of cg_money, cg_type, total_rate and return_money fields have the same shape and
 * the same defaults. Nullable types mark values that may be absent, while max_change and softid
 * are plain value types that start at zero.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// bi_t_supcust_info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_t_supcust_info
    {
        /// <summary>
        /// The constructor body is empty. The field initializers below run before it on every new
        /// instance, so they alone set a new record's state.
        /// </summary>
        public bi_t_supcust_info()
        { }
        #region Model
        /// <summary>
        /// The private fields hold all of the state. With [Serializable], binary serialization
        /// writes and reads these fields rather than the properties, so renaming or retyping a
        /// field changes the serialized form even when the property name stays the same.
        /// </summary>
        private string _supcust_no;
        private string _supcust_flag;
        private string _sup_name;
        private string _region_no;
        private string _sup_type;
        private string _sup_man;
        private string _sup_addr;
        private string _zip;
        private string _sup_email;
        private string _sup_tel;
        private string _sup_fax;
        private string _sup_acct_back;
        private string _sup_acct_no;
        private string _sup_tax_no;
        /// <summary>
        /// display_flag starts as "1", which the property summary reads as allowed to display. A
        /// new record is therefore visible on terminals unless a caller sets "0".
        /// </summary>
        private string _display_flag = "1";
        /// <summary>
        /// check_out_flag starts as "0", the not-yet-opened state in its summary.
        /// </summary>
        private string _check_out_flag = "0";
        /// <summary>
        /// check_out_date is a nullable decimal, not a DateTime, and has no initializer. It is null
        /// until set, and any value it holds is numeric.
        /// </summary>
        private decimal? _check_out_date;
        /// <summary>
        /// check_out_day and credit_amt start at 0, not null, so code that reads them from a fresh
        /// instance gets 0 without a null check.
        /// </summary>
        private decimal? _check_out_day = 0;
        private decimal? _credit_amt = 0;
        private string _sale_man;
        private string _fp;
        private string _other1;
        private string _other2;
        private string _other3;
        /// <summary>
        /// The numeric spare fields num1 to num3 start at 0, while the string spare fields other1
        /// to other3 have no initializer and start null.
        /// </summary>
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        /// <summary>
        /// _update_time takes DateTime.Now in local time each time an instance is created, so every
        /// new object carries its own creation moment. A later set replaces that value, and setting
        /// null clears it.
        /// </summary>
        private DateTime? _update_time = DateTime.Now;
        /// <summary>
        /// _max_change is a non-nullable decimal, so it reads 0 on a new instance and can never
        /// hold null. The max_change field in ic_t_barcode_print_master is nullable, so code that
        /// copies between the two types must handle null.
        /// </summary>
        private decimal _max_change;
        /// <summary>
        /// _data_lock has no initializer, so a new record holds null. The property summary lists
        /// null as the normal state and "1" as frozen.
        /// </summary>
        private string _data_lock;
        /// <summary>
        /// _init_money stays null until set, unlike credit_amt, which starts at 0. A caller can
        /// therefore tell an opening balance never given from one given as zero.
        /// </summary>
        private decimal? _init_money;
        /// <summary>
        /// cust_level starts as "1" and sale_no as "A". Both are strings, so nothing limits them to
        /// any set of levels or codes.
        /// </summary>
        private string _cust_level = "1";
        private string _sale_no = "A";
        private string _return_type;
        /// <summary>
        /// month_rate starts at 0 and is a decimal that no code here scales or bounds, so whether
        /// it holds a fraction or a percent is up to callers.
        /// </summary>
        private decimal? _month_rate = 0;
        private string _tk_txt;
        /// <summary>
        /// Rebate tier 1 of six. Its amount, type, count and result start at 0, "0", 0 and 0. Tiers
        /// 2 to 5 follow directly with the same defaults, and tier 6 sits at the end of the field
        /// list.
        /// </summary>
        private decimal? _cg_money1 = 0;
        private string _cg_type1 = "0";
        private decimal? _total_rate1 = 0;
        private decimal? _return_money1 = 0;
        private decimal? _cg_money2 = 0;
        private string _cg_type2 = "0";
        private decimal? _total_rate2 = 0;
        private decimal? _return_money2 = 0;
        private decimal? _cg_money3 = 0;
        private string _cg_type3 = "0";
        private decimal? _total_rate3 = 0;
        private decimal? _return_money3 = 0;
        private decimal? _cg_money4 = 0;
        private string _cg_type4 = "0";
        private decimal? _total_rate4 = 0;
        private decimal? _return_money4 = 0;
        private decimal? _cg_money5 = 0;
        private string _cg_type5 = "0";
        private decimal? _total_rate5 = 0;
        private decimal? _return_money5 = 0;
        /// <summary>
        /// batch starts at 0, while valid_date and begin_date just below start null. No code here
        /// keeps begin_date at or before valid_date.
        /// </summary>
        private decimal? _batch = 0;
        private DateTime? _valid_date;
        private DateTime? _begin_date;
        /// <summary>
        /// trans_flag starts as "0". pycode, parent_no and consign_no below have no default and
        /// start null.
        /// </summary>
        private string _trans_flag = "0";
        private string _pycode;
        private string _parent_no;
        private string _consign_no;
        private string _sup_mobile;
        private string _sup_inprice;
        /// <summary>
        /// have_stock starts as "1", the has-stock value in its summary, so a new record counts as
        /// a customer with stock.
        /// </summary>
        private string _have_stock = "1";
        /// <summary>
        /// All three approval fields start null, and nothing here links approve_flag to approve_man
        /// or approve_date. Setting the flag alone leaves the man and date empty.
        /// </summary>
        private string _approve_flag;
        private string _approve_man;
        private DateTime? _approve_date;
        /// <summary>
        /// ly_kl starts at 0. card_id and the create_* fields below start null, so even create_date
        /// is not filled in automatically the way update_time is.
        /// </summary>
        private decimal? _ly_kl = 0;
        private string _card_id;
        private string _create_branch;
        private DateTime? _create_date;
        private string _create_man;
        /// <summary>
        /// spec_day starts at 0, but pay_day and sup_rate have no initializer and start null. Sums
        /// over these fields must treat the two groups differently.
        /// </summary>
        private decimal? _spec_day = 0;
        private decimal? _pay_day;
        private decimal? _sup_rate;
        private string _pay_way;
        /// <summary>
        /// approveed_id and approveed_date form a second approval pair, separate from approve_man
        /// and approve_date. Neither pair updates the other.
        /// </summary>
        private string _approveed_id;
        private DateTime? _approveed_date;
        /// <summary>
        /// Rebate tier 6 has the same defaults as tiers 1 to 5, although it is declared after the
        /// fields that follow tier 5.
        /// </summary>
        private decimal? _cg_money6 = 0;
        private string _cg_type6 = "0";
        private decimal? _total_rate6 = 0;
        private decimal? _return_money6 = 0;
        /// <summary>
        /// _softid is a plain int with no initializer, so it is 0 on a new instance. Unlike the
        /// other properties, its property is written on one line and has no summary.
        /// </summary>
        private int _softid;
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// 供应客户编码
        /// </summary>
        public string supcust_no
        {
            // Every property in this class follows this pattern: the setter stores value unchanged
            // and the getter returns the field. Nulls, empty strings and unexpected codes all pass
            // straight through.
            set { _supcust_no = value; }
            get { return _supcust_no; }
        }
        /// <summary>
        /// 供应客户类型
        /// </summary>
        public string supcust_flag
        {
            set { _supcust_flag = value; }
            get { return _supcust_flag; }
        }
        /// <summary>
        /// 供应客户名称
        /// </summary>
        public string sup_name
        {
            set { _sup_name = value; }
            get { return _sup_name; }
        }
        /// <summary>
        /// 地区编码
        /// </summary>
        public string region_no
        {
            set { _region_no = value; }
            get { return _region_no; }
        }
        /// <summary>
        /// 营业类型更多类型请参看“菜单:初始设置/编码表/营业类型”
        /// </summary>
        public string sup_type
        {
            set { _sup_type = value; }
            get { return _sup_type; }
        }
        /// <summary>
        /// 联系人
        /// </summary>
        public string sup_man
        {
            set { _sup_man = value; }
            get { return _sup_man; }
        }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string sup_addr
        {
            set { _sup_addr = value; }
            get { return _sup_addr; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        /// <summary>
        /// EMAIL
        /// </summary>
        public string sup_email
        {
            set { _sup_email = value; }
            get { return _sup_email; }
        }
        /// <summary>
        /// 电话号码
        /// </summary>
        public string sup_tel
        {
            set { _sup_tel = value; }
            get { return _sup_tel; }
        }
        /// <summary>
        /// 传真
        /// </summary>
        public string sup_fax
        {
            set { _sup_fax = value; }
            get { return _sup_fax; }
        }
        /// <summary>
        /// 开户银行
        /// </summary>
        public string sup_acct_back
        {
            set { _sup_acct_back = value; }
            get { return _sup_acct_back; }
        }
        /// <summary>
        /// 帐号
        /// </summary>
        public string sup_acct_no
        {
            set { _sup_acct_no = value; }
            get { return _sup_acct_no; }
        }
        /// <summary>
        /// 纳税号
        /// </summary>
        public string sup_tax_no
        {
            set { _sup_tax_no = value; }
            get { return _sup_tax_no; }
        }
        /// <summary>
        /// 终端显示标记1允许显示0不允许
        /// </summary>
        public string display_flag
        {
            // No check limits display_flag to "1" or "0". Any string, null included, is stored and
            // returned as is.
            set { _display_flag = value; }
            get { return _display_flag; }
        }
        /// <summary>
        /// 开帐标志0未开帐1已开帐
        /// </summary>
        public string check_out_flag
        {
            // Setting check_out_flag does not change check_out_date or check_out_day. The three
            // are independent fields.
            set { _check_out_flag = value; }
            get { return _check_out_flag; }
        }
        /// <summary>
        /// 开帐日期
        /// </summary>
        public decimal? check_out_date
        {
            // Because the type is decimal?, assigning a DateTime here does not compile. Callers
            // must supply a number or null.
            set { _check_out_date = value; }
            get { return _check_out_date; }
        }
        /// <summary>
        /// 账期(天数)
        /// </summary>
        public decimal? check_out_day
        {
            set { _check_out_day = value; }
            get { return _check_out_day; }
        }
        /// <summary>
        /// 信用额度
        /// </summary>
        public decimal? credit_amt
        {
            set { _credit_amt = value; }
            get { return _credit_amt; }
        }
        /// <summary>
        /// 业务员
        /// </summary>
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        /// <summary>
        /// 发票额度
        /// </summary>
        public string fp
        {
            set { _fp = value; }
            get { return _fp; }
        }
        /// <summary>
        /// 备用01
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 备用02
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// 备用03
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 备用01
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// 备用02
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 备用03
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? update_time
        {
            // This setter replaces the construction-time default. A record loaded from storage
            // shows the stored time, or null, rather than its creation time.
            set { _update_time = value; }
            get { return _update_time; }
        }
        /// <summary>
        /// 修改次数
        /// </summary>
        public decimal max_change
        {
            // The setter accepts any decimal, including negatives, and nothing here increments the
            // count. Raising it on each change is left to callers.
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 数据锁定标志null正常1冻结
        /// </summary>
        public string data_lock
        {
            set { _data_lock = value; }
            get { return _data_lock; }
        }
        /// <summary>
        /// 期初余额
        /// </summary>
        public decimal? init_money
        {
            set { _init_money = value; }
            get { return _init_money; }
        }
        /// <summary>
        /// A级B级C级
        /// </summary>
        public string cust_level
        {
            set { _cust_level = value; }
            get { return _cust_level; }
        }
        /// <summary>
        /// A系统正本号
        /// </summary>
        public string sale_no
        {
            set { _sale_no = value; }
            get { return _sale_no; }
        }
        /// <summary>
        /// 返利方式
        /// </summary>
        public string return_type
        {
            set { _return_type = value; }
            get { return _return_type; }
        }
        /// <summary>
        /// 月底返利%
        /// </summary>
        public decimal? month_rate
        {
            set { _month_rate = value; }
            get { return _month_rate; }
        }
        /// <summary>
        /// 台款规则
        /// </summary>
        public string tk_txt
        {
            set { _tk_txt = value; }
            get { return _tk_txt; }
        }
        /// <summary>
        /// 剂后抵扣1
        /// </summary>
        public decimal? cg_money1
        {
            // The tier properties only pass values through. No code in this class derives
            // return_money from cg_money, cg_type or total_rate.
            set { _cg_money1 = value; }
            get { return _cg_money1; }
        }
        /// <summary>
        /// 抵扣方式1
        /// </summary>
        public string cg_type1
        {
            set { _cg_type1 = value; }
            get { return _cg_type1; }
        }
        /// <summary>
        /// 累计次数1
        /// </summary>
        public decimal? total_rate1
        {
            set { _total_rate1 = value; }
            get { return _total_rate1; }
        }
        /// <summary>
        /// 返利结果1
        /// </summary>
        public decimal? return_money1
        {
            set { _return_money1 = value; }
            get { return _return_money1; }
        }
        /// <summary>
        /// 剂后抵扣2
        /// </summary>
        public decimal? cg_money2
        {
            set { _cg_money2 = value; }
            get { return _cg_money2; }
        }
        /// <summary>
        /// 抵扣方式2
        /// </summary>
        public string cg_type2
        {
            set { _cg_type2 = value; }
            get { return _cg_type2; }
        }
        /// <summary>
        /// 累计次数2
        /// </summary>
        public decimal? total_rate2
        {
            set { _total_rate2 = value; }
            get { return _total_rate2; }
        }
        /// <summary>
        /// 返利结果2
        /// </summary>
        public decimal? return_money2
        {
            set { _return_money2 = value; }
            get { return _return_money2; }
        }
        /// <summary>
        /// 剂后抵扣3
        /// </summary>
        public decimal? cg_money3
        {
            set { _cg_money3 = value; }
            get { return _cg_money3; }
        }
        /// <summary>
        /// 抵扣方式3
        /// </summary>
        public string cg_type3
        {
            set { _cg_type3 = value; }
            get { return _cg_type3; }
        }
        /// <summary>
        /// 累计次数3
        /// </summary>
        public decimal? total_rate3
        {
            set { _total_rate3 = value; }
            get { return _total_rate3; }
        }
        /// <summary>
        /// 返利结果3
        /// </summary>
        public decimal? return_money3
        {
            set { _return_money3 = value; }
            get { return _return_money3; }
        }
        /// <summary>
        /// 剂后抵扣4
        /// </summary>
        public decimal? cg_money4
        {
            set { _cg_money4 = value; }
            get { return _cg_money4; }
        }
        /// <summary>
        /// 抵扣方式4
        /// </summary>
        public string cg_type4
        {
            set { _cg_type4 = value; }
            get { return _cg_type4; }
        }
        /// <summary>
        /// 累计次数4
        /// </summary>
        public decimal? total_rate4
        {
            set { _total_rate4 = value; }
            get { return _total_rate4; }
        }
        /// <summary>
        /// 返利结果4
        /// </summary>
        public decimal? return_money4
        {
            set { _return_money4 = value; }
            get { return _return_money4; }
        }
        /// <summary>
        /// 剂后抵扣5
        /// </summary>
        public decimal? cg_money5
        {
            set { _cg_money5 = value; }
            get { return _cg_money5; }
        }
        /// <summary>
        /// 抵扣方式5
        /// </summary>
        public string cg_type5
        {
            set { _cg_type5 = value; }
            get { return _cg_type5; }
        }
        /// <summary>
        /// 累计次数5
        /// </summary>
        public decimal? total_rate5
        {
            set { _total_rate5 = value; }
            get { return _total_rate5; }
        }
        /// <summary>
        /// 返利结果5
        /// </summary>
        public decimal? return_money5
        {
            set { _return_money5 = value; }
            get { return _return_money5; }
        }
        /// <summary>
        /// 配送批次
        /// </summary>
        public decimal? batch
        {
            set { _batch = value; }
            get { return _batch; }
        }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        /// <summary>
        /// 生效日期
        /// </summary>
        public DateTime? begin_date
        {
            set { _begin_date = value; }
            get { return _begin_date; }
        }
        /// <summary>
        /// 拆单标志
        /// </summary>
        public string trans_flag
        {
            set { _trans_flag = value; }
            get { return _trans_flag; }
        }
        /// <summary>
        /// 拆单类型
        /// </summary>
        public string pycode
        {
            set { _pycode = value; }
            get { return _pycode; }
        }
        /// <summary>
        /// 驳单类型
        /// </summary>
        public string parent_no
        {
            set { _parent_no = value; }
            get { return _parent_no; }
        }
        /// <summary>
        /// 驳单类型0零售商
        /// </summary>
        public string consign_no
        {
            set { _consign_no = value; }
            get { return _consign_no; }
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string sup_mobile
        {
            set { _sup_mobile = value; }
            get { return _sup_mobile; }
        }
        /// <summary>
        /// 索要单价
        /// </summary>
        public string sup_inprice
        {
            set { _sup_inprice = value; }
            get { return _sup_inprice; }
        }
        /// <summary>
        /// 有货客户1无货客户0
        /// </summary>
        public string have_stock
        {
            set { _have_stock = value; }
            get { return _have_stock; }
        }
        /// <summary>
        /// 审核标志
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// 利益空间
        /// </summary>
        public decimal? ly_kl
        {
            set { _ly_kl = value; }
            get { return _ly_kl; }
        }
        /// <summary>
        /// 法人身份证号码
        /// </summary>
        public string card_id
        {
            set { _card_id = value; }
            get { return _card_id; }
        }
        /// <summary>
        /// 创建门店编码
        /// </summary>
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? create_date
        {
            set { _create_date = value; }
            get { return _create_date; }
        }
        /// <summary>
        /// 创建人
        /// </summary>
        public string create_man
        {
            set { _create_man = value; }
            get { return _create_man; }
        }
        /// <summary>
        /// 配送频率周期
        /// </summary>
        public decimal? spec_day
        {
            set { _spec_day = value; }
            get { return _spec_day; }
        }
        /// <summary>
        /// 结算期限
        /// </summary>
        public decimal? pay_day
        {
            set { _pay_day = value; }
            get { return _pay_day; }
        }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal? sup_rate
        {
            set { _sup_rate = value; }
            get { return _sup_rate; }
        }
        /// <summary>
        /// 退货方式
        /// </summary>
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        /// <summary>
        /// 签核人
        /// </summary>
        public string approveed_id
        {
            set { _approveed_id = value; }
            get { return _approveed_id; }
        }
        /// <summary>
        /// 签核日期
        /// </summary>
        public DateTime? approveed_date
        {
            set { _approveed_date = value; }
            get { return _approveed_date; }
        }
        /// <summary>
        /// 剂后抵扣6
        /// </summary>
        public decimal? cg_money6
        {
            // The tier 6 properties come last. They pass values through in the same way, so code
            // that handles tiers by number must include this group as well as tiers 1 to 5.
            set { _cg_money6 = value; }
            get { return _cg_money6; }
        }
        /// <summary>
        /// 抵扣方式6
        /// </summary>
        public string cg_type6
        {
            set { _cg_type6 = value; }
            get { return _cg_type6; }
        }
        /// <summary>
        /// 累计次数6
        /// </summary>
        public decimal? total_rate6
        {
            set { _total_rate6 = value; }
            get { return _total_rate6; }
        }
        /// <summary>
        /// 返利结果6
        /// </summary>
        public decimal? return_money6
        {
            set { _return_money6 = value; }
            get { return _return_money6; }
        }
        #endregion Model

    }
}
