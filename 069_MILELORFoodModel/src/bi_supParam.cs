/*
 * Carries one supplier record: identity, contacts, bank details, address, status, settlement flag,
 * memo and opening amount. Private fields hold the defaults, and each property only reads or
 * writes its field, with no validation, trimming or change tracking.
 */
using System;

namespace MILELOR.Food.Model
{
    public class bi_supParam : IParam
    {
        #region +++ 结构体 ++++
        /// <summary>
        /// Copied from SysParam.softId once per instance, when the object is built.
        /// </summary>
        private int _softid = SysParam.softId; 
        /// <summary>
        /// Apart from _sup_status, the string fields and last_date have no initializer and start
        /// null.
        /// </summary>
        private string _sup_no; 
        private string _sup_name; 
        private string _sup_py; 
        private string _sup_licence; 
        private string _sup_man; 
        private string _sale_man; 
        private string _sup_tel; 
        private string _sup_mobil; 
        private string _sup_fax; 
        private string _sup_email; 
        private string _bank_acctno; 
        private string _bank_no; 
        private string _sup_addr; 
        /// <summary>
        /// The only string field with a non-null default: a new supplier reports status "01" until
        /// a caller sets another value.
        /// </summary>
        private string _sup_status = "01"; 
        private string _settle_flag; 
        private string _sup_memo; 
        private DateTime? _last_date; 
        /// <summary>
        /// last_change is a plain int, so it cannot be null and reads 0 on a new instance.
        /// </summary>
        private int _last_change = 0;
        /// <summary>
        /// Nullable yet starts at 0, so a new supplier shows an opening amount of 0 rather than
        /// null.
        /// </summary>
        private decimal? _init_amt = 0;
        #endregion ---- 结构体 ----
        #region ++++属性++++
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }
        public string sup_py
        {
            get { return _sup_py; }
            set { _sup_py = value; }
        }
        public string sup_licence
        {
            get { return _sup_licence; }
            set { _sup_licence = value; }
        }
        public string sup_man
        {
            get { return _sup_man; }
            set { _sup_man = value; }
        }
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }
        public string sup_tel
        {
            get { return _sup_tel; }
            set { _sup_tel = value; }
        }
        public string sup_mobil
        {
            get { return _sup_mobil; }
            set { _sup_mobil = value; }
        }
        public string sup_fax
        {
            get { return _sup_fax; }
            set { _sup_fax = value; }
        }
        public string sup_email
        {
            get { return _sup_email; }
            set { _sup_email = value; }
        }
        public string bank_acctno
        {
            get { return _bank_acctno; }
            set { _bank_acctno = value; }
        }
        public string bank_no
        {
            get { return _bank_no; }
            set { _bank_no = value; }
        }
        public string sup_addr
        {
            get { return _sup_addr; }
            set { _sup_addr = value; }
        }
        /// <summary>
        /// Returns whatever was last stored; no check limits it to known status codes.
        /// </summary>
        public string sup_status
        {
            get { return _sup_status; }
            set { _sup_status = value; }
        }
        public string settle_flag
        {
            get { return _settle_flag; }
            set { _settle_flag = value; }
        }
        public string sup_memo
        {
            get { return _sup_memo; }
            set { _sup_memo = value; }
        }
        public DateTime? last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }
        /// <summary>
        /// Unlike bi_saleareaParam.last_change this one is non-nullable, so a null from a data
        /// source cannot be stored here.
        /// </summary>
        public int last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }
        /// <summary>
        /// The decimal? type lets a caller clear the amount to null explicitly; the default stays
        /// 0.
        /// </summary>
        public decimal? init_amt
        {
            get { return _init_amt; }
            set { _init_amt = value; }
        }
        #endregion
    }
}
