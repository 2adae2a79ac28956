/*
 * Describes one system parameter entry as a plain serializable record of private fields behind
 * public properties. Nothing here checks or converts values: value_type, sys_value, sys_default,
 * value_min and value_max are all strings, so any typed reading or range check against those
 * bounds happens in the code that consumes this object.
 */
using System;

namespace MILELOR.Import.Model
{
    /// <summary>
    /// [Serializable] lets field-based serializers write the private fields, so renaming a backing
    /// field changes the serialized form even when the property names stay the same.
    /// </summary>
    [Serializable]
   public class Sys_systemParam
    {
        private int _softid;
        private string _sys_id;
        private int? _module_id;
        private string _sys_name;
        private string _value_type;
        private string _sys_value;
        private string _sys_default;
        private int? _sys_sort;
        private string _is_disp;
        private string _value_min;
        private string _value_max;
        /// <summary>
        /// A new instance starts with change_flag "1" rather than null, so an object built without
        /// setting it already carries that flag value.
        /// </summary>
        private string _change_flag = "1";
        private DateTime? _last_date;
        /// <summary>
        /// last_change is nullable yet starts at 0, not null; only an explicit assignment of null
        /// makes it empty. last_date, by contrast, starts as null.
        /// </summary>
        private int? _last_change = 0;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string sys_id
        {
            set { _sys_id = value; }
            get { return _sys_id; }
        }
        public int? module_id
        {
            set { _module_id = value; }
            get { return _module_id; }
        }
        public string sys_name
        {
            set { _sys_name = value; }
            get { return _sys_name; }
        }
        public string value_type
        {
            set { _value_type = value; }
            get { return _value_type; }
        }
        public string sys_value
        {
            set { _sys_value = value; }
            get { return _sys_value; }
        }
        public string sys_default
        {
            set { _sys_default = value; }
            get { return _sys_default; }
        }
        public int? sys_sort
        {
            set { _sys_sort = value; }
            get { return _sys_sort; }
        }
        public string is_disp
        {
            set { _is_disp = value; }
            get { return _is_disp; }
        }
        public string value_min
        {
            set { _value_min = value; }
            get { return _value_min; }
        }
        public string value_max
        {
            set { _value_max = value; }
            get { return _value_max; }
        }
        public string change_flag
        {
            set { _change_flag = value; }
            get { return _change_flag; }
        }
        public DateTime? last_date
        {
            set { _last_date = value; }
            get { return _last_date; }
        }
        public int? last_change
        {
            set { _last_change = value; }
            get { return _last_change; }
        }
    }
}
