/*
 * Holds one supplier record for a merchant: identity and short name, licence, contacts and
 * salesmen, phone, fax and email, bank details, address, status, settlement and login values, an
 * opening amount, classification and area, tax and invoice data, and two whether-style flags.
 * Every property reads and writes its private field directly, with no checks, trimming or
 * defaults, so null and empty strings pass through as given.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_sup
    {
        #region  Set data

        /// <summary>
        /// Nullable here, so a supplier can carry no softid at all, unlike bi_sup_branch where
        /// softid is a plain int defaulting to 0.
        /// </summary>
        private System.Nullable<int> _softid;
        /// <summary>
        /// 商户平台编码
        /// </summary>
        public System.Nullable<int> softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// Same string type as sup_no in bi_sup_branch; nothing here checks that a code is unique
        /// or non-empty.
        /// </summary>
        private string _sup_no;
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        private string _sup_name;
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name
        {
            set { _sup_name = value; }
            get { return _sup_name; }
        }
        /// <summary>
        /// Stored as given; nothing here derives it from sup_name, so the two can differ.
        /// </summary>
        private string _sup_py;
        /// <summary>
        /// 供应商字母简称
        /// </summary>
        public string sup_py
        {
            set { _sup_py = value; }
            get { return _sup_py; }
        }
        private string _sup_licence;
        /// <summary>
        /// 营业执照
        /// </summary>
        public string sup_licence
        {
            set { _sup_licence = value; }
            get { return _sup_licence; }
        }
        private string _sup_man;
        /// <summary>
        /// 联系人
        /// </summary>
        public string sup_man
        {
            set { _sup_man = value; }
            get { return _sup_man; }
        }
        /// <summary>
        /// Several salesmen share this one string, separated by commas, e.g. two names as "A,B";
        /// the class never splits or checks it, so splitting and trimming fall to callers.
        /// </summary>
        private string _sale_man;
        /// <summary>
        /// 多业务员之间加逗号分割（2013年5月17日添加）
        /// </summary>
        public string sale_man
        {
            set { _sale_man = value; }
            get { return _sale_man; }
        }
        /// <summary>
        /// Phone, mobile and fax numbers are text, so leading zeros and symbols survive, and no
        /// format is checked.
        /// </summary>
        private string _sup_tel;
        /// <summary>
        /// 联系人电话
        /// </summary>
        public string sup_tel
        {
            set { _sup_tel = value; }
            get { return _sup_tel; }
        }
        private string _sup_mobile;
        /// <summary>
        /// 联系人手机
        /// </summary>
        public string sup_mobile
        {
            set { _sup_mobile = value; }
            get { return _sup_mobile; }
        }
        private string _sup_fax;
        /// <summary>
        /// 传真
        /// </summary>
        public string sup_fax
        {
            set { _sup_fax = value; }
            get { return _sup_fax; }
        }
        /// <summary>
        /// Not validated as an email address.
        /// </summary>
        private string _sup_email;
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string sup_email
        {
            set { _sup_email = value; }
            get { return _sup_email; }
        }
        /// <summary>
        /// Bank account and bank code are separate strings, set independently; neither is checked
        /// against the other.
        /// </summary>
        private string _bank_acctno;
        /// <summary>
        /// 银行账号
        /// </summary>
        public string bank_acctno
        {
            set { _bank_acctno = value; }
            get { return _bank_acctno; }
        }
        private string _bank_no;
        /// <summary>
        /// 银行代码
        /// </summary>
        public string bank_no
        {
            set { _bank_no = value; }
            get { return _bank_no; }
        }
        /// <summary>
        /// sup_addr has no summary; it is stored text.
        /// </summary>
        private string _sup_addr;
        public string sup_addr
        {
            set { _sup_addr = value; }
            get { return _sup_addr; }
        }
        /// <summary>
        /// Only "N" and "Y" have a stated meaning; being a string, it also accepts lowercase, empty
        /// or null, and nothing here maps those to either state.
        /// </summary>
        private string _sup_status;
        /// <summary>
        /// N不可用Y可用
        /// </summary>
        public string sup_status
        {
            set { _sup_status = value; }
            get { return _sup_status; }
        }
        /// <summary>
        /// settle_flag, sup_memo, sup_pass and login_status have no summaries; each is stored text.
        /// </summary>
        private string _settle_flag;
        public string settle_flag
        {
            set { _settle_flag = value; }
            get { return _settle_flag; }
        }
        private string _sup_memo;
        public string sup_memo
        {
            set { _sup_memo = value; }
            get { return _sup_memo; }
        }
        private string _sup_pass;
        public string sup_pass
        {
            set { _sup_pass = value; }
            get { return _sup_pass; }
        }
        private string _login_status;
        public string login_status
        {
            set { _login_status = value; }
            get { return _login_status; }
        }
        /// <summary>
        /// Nullable, so an opening amount never given stays null, distinct from 0.
        /// </summary>
        private System.Nullable<decimal> _init_amt;
        public System.Nullable<decimal> init_amt
        {
            set { _init_amt = value; }
            get { return _init_amt; }
        }
        private string _supcls_no;
        /// <summary>
        /// 供应商分类
        /// </summary>
        public string supcls_no
        {
            set { _supcls_no = value; }
            get { return _supcls_no; }
        }
        private string _area_no;
        /// <summary>
        /// 地区编码
        /// </summary>
        public string area_no
        {
            set { _area_no = value; }
            get { return _area_no; }
        }
        private string _taxreg_no;
        /// <summary>
        /// 税务登记
        /// </summary>
        public string taxreg_no
        {
            set { _taxreg_no = value; }
            get { return _taxreg_no; }
        }
        /// <summary>
        /// Invoice type codes are text; values outside 1, 2, 3 and 7 are stored unchecked.
        /// </summary>
        private string _invoice_type;
        /// <summary>
        /// 发票类型1普通发票2增值税发票3无发票7代收款
        /// </summary>
        public string invoice_type
        {
            set { _invoice_type = value; }
            get { return _invoice_type; }
        }
        /// <summary>
        /// is_inprclow and is_gylxshz are strings, not bools, so the type does not limit them to
        /// two values.
        /// </summary>
        private string _is_inprclow;
        /// <summary>
        /// 是否进价低于零售价
        /// </summary>
        public string is_inprclow
        {
            set { _is_inprclow = value; }
            get { return _is_inprclow; }
        }
        private string _is_gylxshz;
        /// <summary>
        /// 是否供应链协销商
        /// </summary>
        public string is_gylxshz
        {
            set { _is_gylxshz = value; }
            get { return _is_gylxshz; }
        }

        #endregion
    }
}
