/*
 * Describes one queue category for row numbers, with head counts, sort order and the table fields,
 * and implements IParamEx rather than IParam.
 */
using System;

namespace MILELOR.Food.Model.RowNumber
{
    public class pos_sortcls : IParamEx
    {
        public string sortcls_no { get; set; }
        public string sortcls_name { get; set; }
        public string sortcls_bef { get; set; }
        public int man_nums { get; set; }
        public int Min_nums { get; set; }
        public int sort_id { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime last_date { get; set; }
        public int last_change { get; set; }
        public string dr_no { get; set; }
        public string desk_status { get; set; }
        public string dr_name { get; set; }
        /// <summary>
        /// The only nullable value-type field here; it stays null until set.
        /// </summary>
        public Nullable<int> status_softid { get; set; }
        public bool IsFind { get; set; }
        public int nums { get; set; }
       
    }
}
