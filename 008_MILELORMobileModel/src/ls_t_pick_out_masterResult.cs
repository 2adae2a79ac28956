/*
 * Carries the fields of one ls_t_pick_out_master record as public get/set properties, each backed
 * by its own private field and storing whatever is assigned without checks. The class declares no
 * constructor and has no [Serializable] attribute, so BinaryFormatter will not serialize it, while
 * serializers that work through public properties can.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class ls_t_pick_out_masterResult
    {
        /// <summary>
        /// softid is a non-nullable int, so a fresh instance reports 0 until it is assigned.
        /// </summary>
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// All string fields here have no initializer and read null until set.
        /// </summary>
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private string _pick_type;
        public string pick_type
        {
            get { return _pick_type; }
            set { _pick_type = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _to_sheet;
        public string to_sheet
        {
            get { return _to_sheet; }
            set { _to_sheet = value; }
        }
        private string _ps_transtype;
        public string ps_transtype
        {
            get { return _ps_transtype; }
            set { _ps_transtype = value; }
        }
        private string _pick_man;
        public string pick_man
        {
            get { return _pick_man; }
            set { _pick_man = value; }
        }
        private string _pick2_man;
        public string pick2_man
        {
            get { return _pick2_man; }
            set { _pick2_man = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        /// <summary>
        /// oper_date is nullable, so an unset value stays null rather than DateTime.MinValue;
        /// reading .Value while it is null throws InvalidOperationException, so check HasValue
        /// first.
        /// </summary>
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private string _approve_flag;
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        private string _approve_man;
        public string approve_man
        {
            get { return _approve_man; }
            set { _approve_man = value; }
        }
        /// <summary>
        /// approve_date follows the same nullable rule as oper_date, and nothing here ties it to
        /// approve_flag or approve_man, so the three can disagree.
        /// </summary>
        private DateTime? _approve_date;
        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }
        private string _memo;
        public string memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        private string _other1;
        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
        private string _remote_flag;
        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }
    }
}
