using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 菜式类型参数类
    /// </summary>
    public class bi_clsParam : IParam
    {
        /// <summary>
        /// POS菜单
        /// </summary>
        public string pos_menu { get; set; }

        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 企业编码
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;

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
        /// The defaults "1" for POS display and "0" for the pad and WeChat flags apply only when
        /// the caller leaves them unset. These strings are flags, not booleans.
        /// </summary>
        private string _pos_disp = "1";

        /// <summary>
        /// 排序
        /// </summary>
        private int? _cls_sort = 0;

        /// <summary>
        /// 厨打
        /// </summary>
        private string _cb_no;

        /// <summary>
        /// 是否平板显示
        /// </summary>
        private string _pad_flag = "0";

        /// <summary>
        /// 是否微信显示
        /// </summary>
        private string _wx_flag = "0";

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime? _last_date;

        /// <summary>
        /// 二厨
        /// </summary>
        private string _dcb_no;

        /// <summary>
        /// 类型编码
        /// </summary>
        public string cls_no
        {
            // Plain pass-through accessors. No validation or trimming happens here, so null or
            // empty codes reach consumers unchanged.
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
            // Nullable with a default of 0. Setting it to null explicitly is allowed and is
            // different from leaving it at 0.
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

        /// <summary>
        /// 拼音码
        /// </summary>
        public string cls_py { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? last_date
        {
            // This stays null unless the caller sets it. Nothing here stamps the current time.
            get { return _last_date; }
            set { _last_date = value; }
        }

        /// <summary>
        /// 二厨
        /// </summary>
        public string dcb_no
        {
            get { return _dcb_no; }
            set { _dcb_no = value; }
        }

        /// <summary>
        /// 是否需要输出 0 全输出 ,1只输出当前类型  2只输出当前类型及下级
        /// </summary>
        public string output_flag { get; set; }
    }
}
