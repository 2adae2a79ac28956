namespace MILELOR.Food.Model
{
    /// <summary>
    /// 类型返回参数类
    /// </summary>
    public class bi_clsResult : IResult
    {
        /// <summary>
        /// POS是否显示
        /// </summary>
        private string _pos_disp = "1";
        /// <summary>
        /// 是否平板显示
        /// </summary>
        private string _pad_flag = "0";

        /// <summary>
        /// 微信电点
        /// </summary>
        private string _wx_flag = "0";

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 类型编码
        /// </summary>
        private string _cls_no;

        /// <summary>
        /// 类型名称
        /// </summary>
        private string _cls_name;

        /// <summary>
        /// 上级类型
        /// </summary>
        private string _parent_no;

        /// <summary>
        /// 排序
        /// </summary>
        private int? _cls_sort = 0;

        /// <summary>
        /// 出品部门
        /// </summary>
        private string _cb_no;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string cls_no
        {
            // Result mirror of bi_clsParam for the shared fields. It uses the same defaults:
            // pos_disp "1", pad_flag and wx_flag "0", cls_sort 0.
            get { return _cls_no; }
            set { _cls_no = value; }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public string cls_name
        {
            get { return _cls_name; }
            set { _cls_name = value; }
        }

        /// <summary>
        /// 上级类型
        /// </summary>
        public string parent_no
        {
            get { return _parent_no; }
            set { _parent_no = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        public string pos_disp
        {
            get { return _pos_disp; }
            set { _pos_disp = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int? cls_sort
        {
            // Nullable, with a default of 0, the same as in bi_clsParam.
            get { return _cls_sort; }
            set { _cls_sort = value; }
        }

        /// <summary>
        /// 厨打
        /// </summary>
        public string cb_no
        {
            get { return _cb_no; }
            set { _cb_no = value; }
        }

        /// <summary>
        /// 是否平板显示
        /// </summary>
        public string pad_flag
        {
            get { return _pad_flag; }
            set { _pad_flag = value; }
        }

        /// <summary>
        /// 微信电点
        /// </summary>
        public string wx_flag
        {
            get { return _wx_flag; }
            set { _wx_flag = value; }
        }
    }
}
