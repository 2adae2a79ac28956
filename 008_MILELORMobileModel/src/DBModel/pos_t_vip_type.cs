/*
 * Mutable serializable record whose properties store and return values without checks. Defaults
 * come from the field initializers, which run in declaration order before the empty constructor
 * body; this includes the fields declared further down between the properties. Several members are
 * not nullable, so they always hold a value even when never assigned, while the nullable ones
 * start as null unless an initializer says otherwise.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// pos_vip_type:实体类
    /// </summary>
    [Serializable]
    public class pos_t_vip_type
    {
        public pos_t_vip_type()
        { }
        #region Model
        private string _type_id;
        private string _type_name;
        private string _sale_way;
        private decimal? _discount;
        private string _memo;
        private string _oper_id;
        /// <summary>
        /// This is a non-nullable DateTime, so a new object reports DateTime.MinValue here until
        /// set, while _update_time and _local_date start as null.
        /// </summary>
        private DateTime _oper_date;
        private string _other1;
        private string _other2;
        private string _other3;
        private DateTime? _update_time;
        /// <summary>
        /// This is a plain decimal that starts at zero and can never be null, unlike _discount and
        /// _pay_rate.
        /// </summary>
        private decimal _max_change;
        /// <summary>
        /// can_mobile starts as "1" and remote_flag as "0", so both strings are non-null on a new
        /// object, unlike every other string field here.
        /// </summary>
        private string _can_mobile = "1";
        public string type_id
        {
            set { _type_id = value; }
            get { return _type_id; }
        }
        public string type_name
        {
            set { _type_name = value; }
            get { return _type_name; }
        }
        public string sale_way
        {
            set { _sale_way = value; }
            get { return _sale_way; }
        }
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        public DateTime? update_time
        {
            set { _update_time = value; }
            get { return _update_time; }
        }
        public decimal max_change
        {
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 是否关联移动端
        /// </summary>
        public string can_mobile
        {
            set { _can_mobile = value; }
            get { return _can_mobile; }
        }
        private decimal? _pay_rate;
        public decimal? pay_rate
        {
            set { _pay_rate = value; }
            get { return _pay_rate; }
        }
        /// <summary>
        /// decimal.Parse runs on every construction and yields zero with scale 0, so this field and
        /// _old_change print as 0, unlike the eight-place zeros used in the other records. "0" has
        /// no separators, so the current culture does not change the result.
        /// </summary>
        private decimal? _local_change = decimal.Parse("0");
        public decimal? local_change
        {
            set { _local_change = value; }
            get { return _local_change; }
        }
        private DateTime? _local_date;
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        private string _remote_flag = "0";
        public string remote_flag
        {
            set { _remote_flag = value; }
            get { return _remote_flag; }
        }
        private string _cm_branch;
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }

        private decimal? _old_change = decimal.Parse("0");
        public decimal? old_change
        {
            set { _old_change = value; }
            get { return _old_change; }
        }
        #endregion Model
    }
}
