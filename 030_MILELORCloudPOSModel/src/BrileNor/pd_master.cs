/*
 * Holds one header record of a stock-count sheet, keyed by the sheet number, together with its
 * branch, operator, dates, approval flag and memo. Each property reads and writes a private
 * backing field, except sheet_nos, which is an auto-property. The class is marked Serializable, so
 * the framework's binary and XML serializers can copy it as a whole. The empty constructor leaves
 * every field at null.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    [Serializable]
    public class pd_master
    {
        public pd_master()
        {
        }

        /// <summary>
        /// Nullable, so a record can leave the software ID unset instead of holding zero.
        /// </summary>
        private Nullable<int> _softid;
        private string _sheet_no;//盘点单号
        private string _branch_no;
        private string _oper_id;
        /// <summary>
        /// Operator and payment dates are kept as strings, while approve_date is a nullable
        /// DateTime, so only the approval date is parsed into a date type.
        /// </summary>
        private string _oper_date;
        private Nullable<DateTime> _approve_date;
        private string _pay_date;
        private string _approve_flag;
        private string _m_memo;
        public Nullable<int> softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        public string oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public Nullable<DateTime> approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }
        public string pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        /// <summary>
        /// Not tied to a backing field, unlike the properties above.
        /// </summary>
        public string sheet_nos { get; set; }
    }
}
