/*
 * Describes a branch record: key, number, name, optional start and end DateTime, version, status
 * text, an extra text field and an iDay integer. Every property except iDay is a thin wrapper over
 * a private field; iDay is an auto-property.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_t_branch_info:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public partial class sys_t_branch_info
    {
        #region Model
        private int _softid;
        private string _branch_no;
        private string _branch_name;
        private DateTime? _branch_start;
        private DateTime? _branch_end;
        private string _branch_ver;
        private string _branch_status;
        private string _other1;
        /// <summary>
        /// key
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string branch_name
        {
            set { _branch_name = value; }
            get { return _branch_name; }
        }
        /// <summary>
        /// Both dates are nullable, so a branch may lack a start or an end; code reading them must
        /// check HasValue before using the value or comparing the two.
        /// </summary>
        public DateTime? branch_start
        {
            set { _branch_start = value; }
            get { return _branch_start; }
        }
        public DateTime? branch_end
        {
            set { _branch_end = value; }
            get { return _branch_end; }
        }
        public string branch_ver
        {
            set { _branch_ver = value; }
            get { return _branch_ver; }
        }
        public string branch_status
        {
            set { _branch_status = value; }
            get { return _branch_status; }
        }
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }

        /// <summary>
        /// iDay is not computed from branch_start or branch_end in this class; it holds whatever is
        /// assigned and is 0 by default.
        /// </summary>
        public int iDay { get; set; }

        #endregion Model
    }
}
