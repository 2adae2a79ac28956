/*
 * Member information request with profile fields, status flags, totals and balances, payment
 * details and openid data. It also holds query fields (querType, querValue), top-up amounts
 * (add_cash, give_amt) and adjustment fields (jiajian_cons_amount, jiajian_type). Most members are
 * plain accessors over private fields or auto-properties; only vip_totamt changes a value on read.
 * softid comes from SysParam at construction, while branch_no, oper_id and jh_no are left for the
 * caller. jiajian_type is an int that starts at 0, which is neither of the 1 and 2 values its
 * summary lists.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 会员信息
    /// </summary>
    public class vip_infoParam:IParam
    {
        /// <summary>
        /// Copied from SysParam.softId when the object is constructed; later changes to the static
        /// value do not reach it.
        /// </summary>
        private int _softid=SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        private string _vipin_id;
        public string vipin_id
        {
            get { return _vipin_id; }
            set { _vipin_id = value; }
        }
        /// <summary>
        /// vip_pass holds whatever text is assigned, with no transformation in the accessors;
        /// old_pwd is a separate property.
        /// </summary>
        private string _vip_pass;
        public string vip_pass
        {
            get { return _vip_pass; }
            set { _vip_pass = value; }
        }
        private string _viptype_no;
        public string viptype_no
        {
            get { return _viptype_no; }
            set { _viptype_no = value; }
        }
        private string _vip_name;
        public string vip_name
        {
            get { return _vip_name; }
            set { _vip_name = value; }
        }
        /// <summary>
        /// Backing field for vip_sex below; sale_way sits between them but is an independent
        /// auto-property.
        /// </summary>
        private string _vip_sex;
        /// <summary>
        /// 注册方式 0：售卡注册 1：在线注册
        /// </summary>
        public string sale_way { get; set; }
        public string vip_sex
        {
            get { return _vip_sex; }
            set { _vip_sex = value; }
        }
        private string _vip_addr;
        public string vip_addr
        {
            get { return _vip_addr; }
            set { _vip_addr = value; }
        }
        private string _vip_zip;
        public string vip_zip
        {
            get { return _vip_zip; }
            set { _vip_zip = value; }
        }
        private string _vip_tel;
        public string vip_tel
        {
            get { return _vip_tel; }
            set { _vip_tel = value; }
        }
        private string _vip_mobile;
        public string vip_mobile
        {
            get { return _vip_mobile; }
            set { _vip_mobile = value; }
        }
        private string _vip_fax;
        public string vip_fax
        {
            get { return _vip_fax; }
            set { _vip_fax = value; }
        }
        private string _vip_email;
        public string vip_email
        {
            get { return _vip_email; }
            set { _vip_email = value; }
        }
        private string _vip_qq;
        public string vip_qq
        {
            get { return _vip_qq; }
            set { _vip_qq = value; }
        }
        private string _vip_wx;
        public string vip_wx
        {
            get { return _vip_wx; }
            set { _vip_wx = value; }
        }
        /// <summary>
        /// birth_date and birth_date2 are independent: setting the DateTime form does not fill the
        /// string form, or the other way round.
        /// </summary>
        private System.Nullable<DateTime> _birth_date;
        public System.Nullable<DateTime> birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }
        private string _birth_date2;
        public string birth_date2
        {
            get { return _birth_date2; }
            set { _birth_date2 = value; }
        }
        /// <summary>
        /// New members default to vip_status "01", valid_flag "0", is_integral "1", is_spare "0"
        /// and snack_flag "0", all as text codes.
        /// </summary>
        private string _vip_status="01";
        public string vip_status
        {
            get { return _vip_status; }
            set { _vip_status = value; }
        }
        private string _valid_flag="0";
        public string valid_flag
        {
            get { return _valid_flag; }
            set { _valid_flag = value; }
        }
        private System.Nullable<DateTime> _start_date;
        public System.Nullable<DateTime> start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
        private System.Nullable<DateTime> _end_date;
        public System.Nullable<DateTime> end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        private System.Nullable<decimal> _vip_totamt;
        public System.Nullable<decimal> vip_totamt
        {
            // The getter turns a stored null into 0, so reads never return null even though the
            // type is nullable. After vip_totamt = null, reading gives 0 while the field itself
            // still holds null.
            get { return _vip_totamt == null ? 0 : _vip_totamt; }
            set { _vip_totamt = value; }
        }
        private string _is_integral="1";
        public string is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }
        /// <summary>
        /// vip_integral, spare_amt and totalgive_amt have no initializer and read null until set,
        /// unlike least_amt, which starts at 0.
        /// </summary>
        private System.Nullable<decimal> _vip_integral;
        public System.Nullable<decimal> vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }
        private System.Nullable<int> _sale_nums;
        public System.Nullable<int> sale_nums
        {
            get { return _sale_nums; }
            set { _sale_nums = value; }
        }
        private string _is_spare="0";
        public string is_spare
        {
            get { return _is_spare; }
            set { _is_spare = value; }
        }
        /// <summary>
        /// spare_amt is returned as stored, with no null-to-zero step like vip_totamt's, so code
        /// summing balances must handle null.
        /// </summary>
        private System.Nullable<decimal> _spare_amt;
        public System.Nullable<decimal> spare_amt
        {
            get { return _spare_amt; }
            set { _spare_amt = value; }
        }
        private System.Nullable<decimal> _least_amt=0;
        public System.Nullable<decimal> least_amt
        {
            get { return _least_amt; }
            set { _least_amt = value; }
        }
        private string _pub_branch;
        public string pub_branch
        {
            get { return _pub_branch; }
            set { _pub_branch = value; }
        }
        /// <summary>
        /// pub_date has no default and, like pub_branch, stays null until assigned.
        /// </summary>
        private System.Nullable<DateTime> _pub_date;
        public System.Nullable<DateTime> pub_date
        {
            get { return _pub_date; }
            set { _pub_date = value; }
        }
        private string _vip_memo;
        public string vip_memo
        {
            get { return _vip_memo; }
            set { _vip_memo = value; }
        }
        private string _viparea_no;
        public string viparea_no
        {
            get { return _viparea_no; }
            set { _viparea_no = value; }
        }
        private string _py_code;
        public string py_code
        {
            get { return _py_code; }
            set { _py_code = value; }
        }
        private string _snack_flag = "0";
        public string snack_flag
        {
            get { return _snack_flag; }
            set { _snack_flag = value; }
        }
        private System.Nullable<decimal> _totalgive_amt;
        public System.Nullable<decimal> totalgive_amt
        {
            get { return _totalgive_amt; }
            set { _totalgive_amt = value; }
        }

        /// <summary>
        /// issavepass and is_valid are plain bools that default to false, and index is text, so any
        /// numeric use of it needs parsing by the caller.
        /// </summary>
        public bool issavepass { get; set; }
        public string index { get; set; }
        public bool is_valid { get; set; }
        /// <summary>
        /// querType and querValue are two separate strings; nothing here checks that one is set
        /// when the other is.
        /// </summary>
        public string querType { get; set; }
        public string querValue { get; set; }
        public string viptype_name { get; set; }

        /// <summary>
        /// give_amt, spare_cash, add_cash and credit_amt are separate nullable amounts; none is
        /// derived from another, and each is null until assigned.
        /// </summary>
        public  decimal? give_amt { get; set; }
		public string add_memo { get; set; }
        /// <summary>
        /// 操作者
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 分店号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string pay_way_name { get; set; }
        /// <summary>
        /// deal_no, like branch_no, oper_id and jh_no, starts null; none of them is prefilled from
        /// SysParam here.
        /// </summary>
        public string deal_no { get; set; }
        /// <summary>
        /// 操作机务
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 赠送充值金额
        /// </summary>
        public decimal? spare_cash { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public string pay_name { get; set; }

        /// <summary>
        /// 调账金额    
        /// </summary>
        public decimal? jiajian_cons_amount { get; set; }
        /// <summary>
        /// 调账加减 1 加  2 减 
        /// </summary>
        public int jiajian_type { get; set; }

       
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal? add_cash { get; set; }
		/// <summary>
        /// 密码
        /// </summary>
        public string old_pwd { get; set; }
        /// <summary>
        /// 品类
        /// </summary>
        public string cls_no { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string brand_no { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal? credit_amt { get; set; }

        /// <summary>
        /// Backing field for wx_openid, whose accessors store and return the value unchanged;
        /// openid_type is kept separately.
        /// </summary>
        private string _wx_openid;
        /// <summary>
        /// 微信openid
        /// </summary>
        public string wx_openid
        {
            get { return _wx_openid; }
            set { _wx_openid = value; }
        }

        /// <summary>
        /// openid 来源: "WX" (微信) or "Ali" (支付宝), as BizVPayVipInfo sets it.
        /// </summary>
        public string openid_type { get; set; }
    }
}
