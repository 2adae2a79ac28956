/*
 * Links a promotion number to an item code with a participation flag. It is a serializable record
 * of three string properties, each of which reads null until set and is stored without checks.
 */
using System;


namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// lq_limititem:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class lq_limititem
    {
        public lq_limititem()
        { }
        #region Model
        private string _lqat_no;
        private string _item_no;
        /// <summary>
        /// 包含促销单号
        /// </summary>
        public string lqat_no
        {
            set { _lqat_no = value; }
            get { return _lqat_no; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// is_cy is a string, not a bool, and has no default, so a new row holds no participation
        /// value until one is assigned.
        /// </summary>
        private string _is_cy;
        /// <summary>
        /// 是否为参与促销品
        /// </summary>
        public string is_cy
        {
            set { _is_cy = value; }
            get { return _is_cy; }
        }
        #endregion Model

    }
} 
