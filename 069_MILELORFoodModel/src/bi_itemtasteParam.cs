/*
 * Pairs an item id with a taste code and the taste's display and surcharge details. Every member
 * is a stored value, with no checks. softid is seeded per instance from SysParam.softId.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// bi_itemtasteParam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_itemtasteParam : IParam
    {
        public bi_itemtasteParam() { }

        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// The value is copied from SysParam.softId at construction.
        /// </summary>
        private int _softid = SysParam.softId;

        #region Model
        private int _item_id;
        private string _taste_no;
        /// <summary>
        /// The item id is a plain int, 0 until set. The class does not check it against taste_no.
        /// </summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// 口味号
        /// </summary>
        public string taste_no
        {
            // The taste code is stored as given. It starts null.
            set { _taste_no = value; }
            get { return _taste_no; }
        }
        /// <summary>
        /// 口味名称
        /// </summary>
        public string taste_name { get; set; }
        /// <summary>
        /// 口味类型
        /// </summary>
        public string taste_type { get; set; }
        /// <summary>
        /// 数量加倍口味数
        /// </summary>
        public string qty_dou { get; set; }
        /// <summary>
        /// 加价方式
        /// </summary>
        public string add_type { get; set; }
        /// <summary>
        /// 加价比例
        /// </summary>
        public Nullable<decimal> add_range { get; set; }
        /// <summary>
        /// 菜式排序号
        /// </summary>
        public Nullable<int> taste_sort { get; set; }
        /// <summary>
        /// 加价标识
        /// </summary>
        public string addchg_flag { get; set; }
        #endregion Model
    }
}
