/*
 * Carries one log entry's values as a plain object whose properties wrap private fields with no
 * checks; System is imported for DateTime. Because softid is int and oper_date is a non-nullable
 * DateTime, a new instance reads 0 and DateTime.MinValue for them. A caller who forgets to set
 * oper_date therefore passes that minimum value on rather than null.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// sys_t_operator_log:系统操作员日志model
    /// </summary>
    public class sys_t_operator_logParam
    {
        #region Model
            private int _softid;
            private DateTime _oper_date;
            private string _oper_id;
            /// <summary>
            /// The string members accept any text, including null or empty, with no length limit
            /// applied by this class.
            /// </summary>
            private string _computer_name;
            private string _module_name;
            private string _description;
            private string _memo;
            private string _branch_no;
        #endregion

        #region get/set
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string computer_name
        {
            get { return _computer_name; }
            set { _computer_name = value; }
        }
        public string module_name
        {
            get { return _module_name; }
            set { _module_name = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        #endregion
    }
}
