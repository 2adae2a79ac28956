/*
 * Holds softid, branch, jh_no, operator, current_ver, item_ver, pos_from and memo, each behind a
 * private backing field, plus an auto property ItemId.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 同步校验
    /// </summary>
    public class log_posver
    {
        /// <summary>
        /// Backing fields are stored and returned unchanged; ints start at 0 and strings at null.
        /// </summary>
        private int _softid;
        private string _branch_no;

        private string _jh_no;
        private string _oper_id;

        private string _current_ver;

        /// <summary>
        /// item_ver is an int while current_ver is a string, so the two versions are not directly
        /// comparable.
        /// </summary>
        private int _item_ver;
        private string _pos_from;
        private string _memo;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string current_ver
        {
            get { return _current_ver; }
            set { _current_ver = value; }
        }
        public int item_ver
        {
            get { return _item_ver; }
            set { _item_ver = value; }
        }
        public string pos_from
        {
            get { return _pos_from; }
            set { _pos_from = value; }
        }
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// ItemId sits apart from the snake_case fields, has no backing field and is not linked to
        /// item_ver.
        /// </summary>
        public int ItemId { get; set; }

    }
}
