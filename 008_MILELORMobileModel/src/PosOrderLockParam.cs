/*
 * Carries the fields of an order lock request. sheet_no and branch_no name the order, and the
 * remaining strings are stored alongside it. Every property is a bare get/set over its own field
 * with no checks.
 */
namespace MILELOR.Mobile.Model
{
    public class PosOrderLockParam
    {

        /// <summary>
        /// Unlike the nullable softid on PosOrderParam and CGItemOrderParam, this is a plain int.
        /// It reads 0 when never set, so a missing value cannot be told apart from 0.
        /// </summary>
        private int _softid;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _branch_no;

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// A string, so no date format is enforced here.
        /// </summary>
        private string _oper_date;

        public string oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private string _oper_id;

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _oper_name;

        public string oper_name
        {
            get { return _oper_name; }
            set { _oper_name = value; }
        }
        private string _deal_id;

        public string deal_id
        {
            get { return _deal_id; }
            set { _deal_id = value; }
        }
        private string _deal_name;

        public string deal_name
        {
            get { return _deal_name; }
            set { _deal_name = value; }
        }
        private string _devices_id;

        public string devices_id
        {
            get { return _devices_id; }
            set { _devices_id = value; }
        }
    }
}
