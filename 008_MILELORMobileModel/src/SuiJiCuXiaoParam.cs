/*
 * Bundles softid, flow_no and sale_date as unchecked properties; sale_date is a non-nullable
 * DateTime, so an unset value reads DateTime.MinValue rather than null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class SuiJiCuXiaoParam
    {

        private int _softid;
        private string _flow_no;
        private DateTime _sale_date;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }

        public DateTime sale_date
        {
            get { return _sale_date; }
            set { _sale_date = value; }
        }
    }
}
