/*
 * Groups five values, four strings and a nullable DateTime, as a parameter object with no logic.
 * Every value starts null, so a caller can leave any of them unset.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class pos_t_gtflowParam
    {
        private string _flow_no;
        /// <summary>
        /// Because the type is nullable, an omitted date is null rather than DateTime.MinValue.
        /// Comparisons such as oper_date &gt; someDate give false while it is null.
        /// </summary>
        private DateTime? _oper_date;
        private string _oper_id;
        private string _remark;
        private string _item_no;

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
    }
}
