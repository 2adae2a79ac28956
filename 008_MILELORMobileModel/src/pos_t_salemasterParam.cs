/*
 * Holds a sale master's flow number, tour sheet, max_change amount and update time behind private
 * backing fields.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class pos_t_salemasterParam
    {
        private string _flow_no;
        private string _tour_sheet;
        /// <summary>
        /// Initialized to 0, so max_change reads 0 on a new instance rather than null. Only an
        /// explicit null assignment empties it.
        /// </summary>
        private Nullable<decimal> _max_change = 0;
        private Nullable<DateTime> _update_time;

        public string flow_no { get { return _flow_no; } set { _flow_no = value; } }
        public string tour_sheet { get { return _tour_sheet; } set { _tour_sheet = value; } }
        public Nullable<decimal> max_change { get { return _max_change; } set { _max_change = value; } }
        public Nullable<DateTime> update_time { get { return _update_time; } set { _update_time = value; } }
    }
}
