/*
 * Describes one code entry as a serializable set of three strings, code_no, code_name and
 * code_value, each starting as null and accepted without checks.
 */
using System;

namespace MILELOR.Import.Model
{
    [Serializable]
    public class sys_code
    {
        private DateTime? _last_date;
        private string _code_no;
        public string code_no
        {
            set { _code_no = value; }
            get { return _code_no; }
        }
        private string _code_name;
        public string code_name
        {
            set { _code_name = value; }
            get { return _code_name; }
        }
        private string _code_value;
        public string code_value
        {
            set { _code_value = value; }
            get { return _code_value; }
        }
    }
}
