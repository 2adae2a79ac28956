/*
 * Describes one taste option with its number, name, type, sort order and three adjustment amounts.
 * The add_range setter seeds yadd_range with the first value assigned, so yadd_range keeps that
 * first amount while add_range changes. org_range is separate and is never copied.
 */
using System;

namespace MILELOR.Food.Model
{
    public class bi_tasteParam : IParam
    {
        #region ++++ 结构体 ++++
        private int _softid = SysParam.softId;
        private string _taste_no;
        private string _taste_name;
        private string _taste_type;
        private string _qty_dou;
        private string _add_type;
        private decimal? _add_range;
        private decimal? _org_range;
        private int _taste_sort;
        /// <summary>
        /// Starts null explicitly, so the first add_range assignment can fill it.
        /// </summary>
        private decimal? _yadd_range = null;
        private string _addchg_flag;
        private DateTime? _last_date;
        private int _last_change;
        private string _py_code; 


        #endregion ---- 结构体 ----
        #region ++++属性++++
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string taste_no
        {
            get { return _taste_no; }
            set { _taste_no = value; }
        }
        public string taste_name
        {
            get { return _taste_name; }
            set { _taste_name = value; }
        }
        public string taste_type
        {
            get { return _taste_type; }
            set { _taste_type = value; }
        }
        public string qty_dou
        {
            get { return _qty_dou; }
            set { _qty_dou = value; }
        }
        public string add_type
        {
            get { return _add_type; }
            set { _add_type = value; }
        }
        public decimal? add_range
        {
            get { return _add_range; }
            set {
                _add_range = value;
                // Copies only while yadd_range is empty: setting add_range to 5 and then 8 leaves
                // yadd_range at 5, and assigning null first leaves it null until a non-null value
                // arrives.
                if (!yadd_range.HasValue)
                { yadd_range = _add_range; }
            }
        }
        public int taste_sort
        {
            get { return _taste_sort; }
            set { _taste_sort = value; }
        }
        public string addchg_flag
        {
            get { return _addchg_flag; }
            set { _addchg_flag = value; }
        }
        public DateTime? last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }
        public int last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }
        public string py_code
        {
            get { return _py_code; }
            set { _py_code = value; }
        }
        /// <summary>
        /// An auto-property outside the backing-field pattern that defaults to 0.
        /// </summary>
        public int itemId { get; set; }
        #endregion
        /// <summary>
        /// Setting this directly overrides the seeded copy, and if it is set before add_range the
        /// copy never happens. When both are assigned, the last assignment decides its value.
        /// </summary>
        public decimal? yadd_range
        {
            get { return _yadd_range; }
            set { _yadd_range = value; }
        }

        public decimal? org_range
        {
            get { return _org_range; }
            set { _org_range = value; }
        }
    }
}
