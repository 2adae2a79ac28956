/*
 * Flat record of one system code entry. It holds an integer code type, a code string, value text,
 * a system flag, a grant value, an optional number and date, and a change counter. The accessors
 * only store and return values. Defaults are softid read from SysParam at construction, is_system
 * set to "1" and last_change set to 0.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
	/// sys_code:实体类
	/// </summary>
    public class sys_code
    {
        public sys_code()
        { }
        #region Model
        private int _softid = SysParam.softId;
        /// <summary>
        /// code_type is an int here but a string in sys_codeParam, so values must be converted
        /// between the two.
        /// </summary>
        private int _code_type;
        private string _code_no;
        private string _code_value;
        /// <summary>
        /// is_system starts as the string "1" rather than null, so a new entry carries that flag
        /// unless it is changed.
        /// </summary>
        private string _is_system = "1";
        private string _pos_grant_val;
        /// <summary>
        /// num_value and last_date are nullable and start null.
        /// </summary>
        private decimal? _num_value;
        private DateTime? _last_date;
        private int _last_change = 0;
        /// <summary>
        /// 
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public int code_type
        {
            set { _code_type = value; }
            get { return _code_type; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string code_no
        {
            set { _code_no = value; }
            get { return _code_no; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string code_value
        {
            set { _code_value = value; }
            get { return _code_value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string is_system
        {
            set { _is_system = value; }
            get { return _is_system; }
        }

       

        /// <summary>
        /// 
        /// </summary>
        public string pos_grant_val
        {
            set { _pos_grant_val = value; }
            get { return _pos_grant_val; }
        }
        /// <summary>
        /// 
        /// </summary>
        public decimal? num_value
        {
            set { _num_value = value; }
            get { return _num_value; }
        }
        /// <summary>
        /// 
        /// </summary>
        public DateTime? last_date
        {
            set { _last_date = value; }
            get { return _last_date; }
        }

        /// <summary>
        /// last_change has no summary and starts at 0.
        /// </summary>
        public int last_change {
            set { _last_change = value; }
            get { return _last_change; }
        }
        #endregion Model

    }

  
}
