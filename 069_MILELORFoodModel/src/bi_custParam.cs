namespace MILELOR.Food.Model
{
    /// <summary>
    /// 客户参数类
    /// </summary>
    public class bi_custParam : IParam
    {
        /// <summary>
        /// 客户编码
        /// </summary>
        private string _cust_no;

        /// <summary>
        /// 客户名称
        /// </summary>
        private string _cust_name;

        /// <summary>
        /// 拼音码
        /// </summary>
        private string _cust_py;

        /// <summary>
        /// 负责人
        /// </summary>
        private string _cust_man;

        /// <summary>
        /// 联系人
        /// </summary>
        private string _sale_man;

        /// <summary>
        /// 联系电话
        /// </summary>
        private string _cust_tel;

        /// <summary>
        /// 手机
        /// </summary>
        private string _cust_mobil;

        /// <summary>
        /// 传真
        /// </summary>
        private string _cust_fax;

        /// <summary>
        /// 邮箱
        /// </summary>
        private string _cust_email;

        /// <summary>
        /// 详细地址
        /// </summary>
        private string _cust_addr;

        /// <summary>
        /// 有效标识
        /// </summary>
        private string _cust_status = "01";

        /// <summary>
        /// 结算标识
        /// </summary>
        private string _settle_flag;

        /// <summary>
        /// 备注
        /// </summary>
        private string _cust_memo;

        /// <summary>
        /// 初期欠款
        /// </summary>
        private decimal? _init_amt = 0;

        /// <summary>
        /// 软件ID
        /// </summary>

        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 客户编码
        /// </summary>
        public string cust_no
        {
            // Pass-through accessors for all customer fields. Nothing is normalized or validated.
            get { return _cust_no; }
            set { _cust_no = value; }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string cust_name
        {
            get { return _cust_name; }
            set { _cust_name = value; }
        }

        /// <summary>
        /// 拼音码
        /// </summary>
        public string cust_py
        {
            get { return _cust_py; }
            set { _cust_py = value; }
        }

        /// <summary>
        /// 负责人
        /// </summary>
        public string cust_man
        {
            get { return _cust_man; }
            set { _cust_man = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string sale_man
        {
            get { return _sale_man; }
            set { _sale_man = value; }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string cust_tel
        {
            get { return _cust_tel; }
            set { _cust_tel = value; }
        }

        /// <summary>
        /// 手机
        /// </summary>
        public string cust_mobil
        {
            get { return _cust_mobil; }
            set { _cust_mobil = value; }
        }

        /// <summary>
        /// 传真
        /// </summary>
        public string cust_fax
        {
            get { return _cust_fax; }
            set { _cust_fax = value; }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string cust_email
        {
            get { return _cust_email; }
            set { _cust_email = value; }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string cust_addr
        {
            get { return _cust_addr; }
            set { _cust_addr = value; }
        }

        /// <summary>
        /// 有效标识
        /// </summary>
        public string cust_status
        {
            // A new customer defaults to status "01", the same code bi_branchParam uses for
            // branch_status.
            get { return _cust_status; }
            set { _cust_status = value; }
        }

        /// <summary>
        /// 结算标识
        /// </summary>
        public string settle_flag
        {
            get { return _settle_flag; }
            set { _settle_flag = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string cust_memo
        {
            get { return _cust_memo; }
            set { _cust_memo = value; }
        }

        /// <summary>
        /// 初期欠款
        /// </summary>
        public decimal? init_amt
        {
            // Starts at 0, so an untouched customer reports zero opening debt rather than null.
            get { return _init_amt; }
            set { _init_amt = value; }
        }


    }
}
