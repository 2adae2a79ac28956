/*
 * Describes an organisation record passed as a parameter: code, name, parent code, contact
 * details, status, area, type and flags. Most properties wrap private fields with plain get/set
 * and no checks, and a few are auto-properties; both kinds behave the same. Three values are
 * filled at construction: branch_no and softid from SysParam, and branch_status as "01".
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 企业机构参数类
    /// </summary>
    public class bi_branchParam:IParam
    {
        /// <summary>
        /// Read from SysParam.BranchNo once, when the object is built. Later changes to
        /// SysParam.BranchNo do not reach existing instances, so set branch_no explicitly to target
        /// another branch.
        /// </summary>
        private string _branch_no = SysParam.BranchNo;
        private string _branch_name;
        private string _parent_no;
        private string _branch_addr;
        private string _branch_zip;
        private string _branch_tel;
        private string _branch_fax;
        private string _branch_man;
        private string _branch_email;
        /// <summary>
        /// Starts as "01", so a new record carries that status unless the caller overrides
        /// branch_status; this code gives the value no other meaning.
        /// </summary>
        private string _branch_status = "01";
        /// <summary>
        /// Stays null until assigned, unlike branch_status, which has a default.
        /// </summary>
        private string _use_flag;
        private string _use_guid;

        /// <summary>
        /// 机构编码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        /// <summary>
        /// 机构名称
        /// </summary>
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }

        /// <summary>
        /// 上级机构
        /// </summary>
        public string parent_no
        {
            get { return _parent_no; }
            set { _parent_no = value; }
        }

        /// <summary>
        /// 机构地址
        /// </summary>
        public string branch_addr
        {
            get { return _branch_addr; }
            set { _branch_addr = value; }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string branch_zip
        {
            get { return _branch_zip; }
            set { _branch_zip = value; }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string branch_tel
        {
            get { return _branch_tel; }
            set { _branch_tel = value; }
        }

        /// <summary>
        /// 传真号码
        /// </summary>
        public string branch_fax
        {
            get { return _branch_fax; }
            set { _branch_fax = value; }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string branch_man
        {
            get { return _branch_man; }
            set { _branch_man = value; }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string branch_email
        {
            get { return _branch_email; }
            set { _branch_email = value; }
        }

        /// <summary>
        /// 使用状态
        /// </summary>
        public string branch_status
        {
            get { return _branch_status; }
            set { _branch_status = value; }
        }

        /// <summary>
        /// 区域编码
        /// </summary>
        public string area_no { get; set; }

        /// <summary>
        /// 企业类型
        /// </summary>
        public BranchType branchType { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public string use_flag
        {
            get { return _use_flag; }
            set { _use_flag = value; }
        }

        /// <summary>
        /// 唯一ID
        /// </summary>
        public string use_guid
        {
            get { return _use_guid; }
            set { _use_guid = value; }
        }

        /// <summary>
        /// Like branch_no, copied from SysParam.softId at construction time and not read again on
        /// each access.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 是否有权限
        /// </summary>
        public string isCloud { get; set; }

        /// <summary>
        /// 菜单编码
        /// </summary>
        public string memu_no { get; set; }
    }
}
