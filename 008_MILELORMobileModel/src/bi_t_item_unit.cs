/*
 * Serializable record of one unit row for an item, and several fields start with fixed defaults.
 * unit is empty, unit_factor is 1, local_change and old_change are 0, remote_flag and bn_default
 * are "0", and update_time is the creation time. All other fields start at the language default.
 * Properties only get and set their fields, so any setter can replace a default, including with
 * null where the type allows it.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 商品多单位表
    /// </summary>
    [Serializable] 
    public class bi_t_item_unit 
    {
        #region - BindItem -

        private string _item_no; 
        private string _unit=""; 
        /// <summary>
        /// Starts at 1 rather than 0, so a new instance carries a zero factor only if a caller sets
        /// one explicitly. Code that multiplies or divides by an unset factor gets 1.
        /// </summary>
        private decimal _unit_factor=new decimal(1); 
        private string _memo; 
        /// <summary>
        /// Evaluated per instance when the object is constructed. DateTime.Now gives local time,
        /// not UTC.
        /// </summary>
        private DateTime? _update_time=DateTime.Now; 
        /// <summary>
        /// Unlike local_change and old_change, this is a non-nullable decimal with no initializer.
        /// It starts at 0 and can never be null.
        /// </summary>
        private decimal _max_change; 
        private string _is_defa_unit; 
        /// <summary>
        /// Nullable but initialized to 0, so it reads 0 rather than null unless a caller assigns
        /// null.
        /// </summary>
        private decimal? _local_change=new decimal(0); 
        private DateTime? _local_date; 
        private string _remote_flag="0"; 
        private string _cm_branch; 
        private decimal? _old_change=new decimal(0); 
        private string _wx_default_flag; 
        private string _wx_skuflag; 
        private string _bn_default="0"; 

        public string item_no 
        { 
            get{ return _item_no; } 
            set{ _item_no = value; } 
        } 
        public string unit 
        { 
            get{ return _unit; } 
            set{ _unit = value; } 
        } 
        public decimal unit_factor 
        { 
            get{ return _unit_factor; } 
            set{ _unit_factor = value; } 
        } 
        public string memo 
        { 
            get{ return _memo; } 
            set{ _memo = value; } 
        } 
        public DateTime? update_time 
        { 
            get{ return _update_time; } 
            set{ _update_time = value; } 
        } 
        public decimal max_change 
        { 
            get{ return _max_change; } 
            set{ _max_change = value; } 
        } 
        public string is_defa_unit 
        { 
            get{ return _is_defa_unit; } 
            set{ _is_defa_unit = value; } 
        } 
        public decimal? local_change 
        { 
            get{ return _local_change; } 
            set{ _local_change = value; } 
        } 
        public DateTime? local_date 
        { 
            get{ return _local_date; } 
            set{ _local_date = value; } 
        } 
        public string remote_flag 
        { 
            get{ return _remote_flag; } 
            set{ _remote_flag = value; } 
        } 
        public string cm_branch 
        { 
            get{ return _cm_branch; } 
            set{ _cm_branch = value; } 
        } 
        public decimal? old_change 
        { 
            get{ return _old_change; } 
            set{ _old_change = value; } 
        } 
        public string wx_default_flag 
        { 
            get{ return _wx_default_flag; } 
            set{ _wx_default_flag = value; } 
        } 
        public string wx_skuflag 
        { 
            get{ return _wx_skuflag; } 
            set{ _wx_skuflag = value; } 
        } 
        public string bn_default 
        { 
            get{ return _bn_default; } 
            set{ _bn_default = value;} 
        }
        #endregion - BindItem -

    }
}
