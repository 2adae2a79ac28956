/*
 * Holds a result flag, an error code and an error message as three strings with no logic; each
 * property only reads or writes its own field, so all three start null.
 */
namespace MILELOR.Mobile.Model
{
    public class CuXiaoMsg
    {
        private string _result_type;
        private string _err_code;
        private string _err_msg;
        /// <summary>
        /// 返回标识
        /// </summary>
        public string result_type
        {
            get { return _result_type; }
            set { _result_type = value; }
        }
        public string err_code
        {
            get { return _err_code; }
            set { _err_code = value; }
        }
        public string err_msg
        {
            get { return _err_msg; }
            set { _err_msg = value; }
        }
    }
}
