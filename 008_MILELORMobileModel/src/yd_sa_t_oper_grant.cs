/*
 * Holds one record as seven backing fields, each read and written through a matching property that
 * stores and returns the value unchanged, with no validation or other logic.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 软件操作授权表
    /// </summary>
    public class yd_sa_t_oper_grant
    {
        /// <summary>
        /// No constructor assigns the fields, so numeric fields start at zero and string fields
        /// start at null until they are set.
        /// </summary>
        private int _softid;
        private string _oper_type;
        private string _only_id;
        private string _grant_string;
        /// <summary>
        /// Kept as plain text, so no date parsing or format check happens here.
        /// </summary>
        private string _update_time;
        private decimal _max_change;
        private string _menu_flag;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }

        public string only_id
        {
            get { return _only_id; }
            set { _only_id = value; }
        }

        public string grant_string
        {
            get { return _grant_string; }
            set { _grant_string = value; }
        }

        public string update_time
        {
            get { return _update_time; }
            set { _update_time = value; }
        }

        /// <summary>
        /// Declared as decimal, so fractional amounts are held without binary floating-point
        /// rounding.
        /// </summary>
        public decimal max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }

        public string menu_flag
        {
            get { return _menu_flag; }
            set { _menu_flag = value; }
        }
    }

}
