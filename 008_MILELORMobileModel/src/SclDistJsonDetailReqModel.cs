namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// One carrier entry within items. Every string field stays null until set, and nothing here
    /// checks that any value is present.
    /// </summary>
    public class SclDistJsonDetailReqModel
    {
        /// <summary>
        /// 类型
        /// </summary>
        private int? _obj_type = null;
        /// <summary>
        /// 物流公司编号
        /// </summary>
        private string _obj_no;
        /// <summary>
        /// 物流公司名称
        /// </summary>
        private string _obj_name;
        /// <summary>
        /// 物流单号
        /// </summary>
        private string _obj_flags;
        /// <summary>
        /// 备注
        /// </summary>
        private string _obj_hotkey;

        /// <summary>
        /// 类型
        /// </summary>
        public int? obj_type
        {
            // obj_type is nullable, so a missing type reads as null rather than 0. Compare with
            // HasValue, not against 0.
            get { return _obj_type; }
            set { _obj_type = value; }
        }
        /// <summary>
        /// 物流公司编号
        /// </summary>
        public string obj_no
        {
            get { return _obj_no; }
            set { _obj_no = value; }
        }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string obj_name
        {
            get { return _obj_name; }
            set { _obj_name = value; }
        }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string obj_flags
        {
            get { return _obj_flags; }
            set { _obj_flags = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string obj_hotkey
        {
            get { return _obj_hotkey; }
            set { _obj_hotkey = value; }
        }
    }
}
