/*
 * Describes one combo line. It links a main item (item_id) to a child item (child_id), with its
 * order, quantity, surcharge and spec choice. Every member is a stored value, and none is checked
 * against another. softid is seeded per instance from SysParam.softId.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// bi_itemcsParam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_itemcsParam : IParam
    {
        public bi_itemcsParam() { }

        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// The value is copied from SysParam.softId at construction.
        /// </summary>
        private int _softid = SysParam.softId;

        #region Model
        private int _item_id;
        private int _child_id;
        /// <summary>
        /// This has no initializer and reads null until set.
        /// </summary>
        private string _tcchg_flag;
        /// <summary>
        /// Sort order starts at 0 rather than null. Unsorted lines therefore tie at 0.
        /// </summary>
        private Nullable<int> _sort_id = 0;
        /// <summary>
        /// The quantity starts at 1 and is a nullable decimal. A fractional amount such as 0.5, or
        /// null, is stored as given.
        /// </summary>
        private Nullable<decimal> _cs_qty = 1;
        private Nullable<DateTime> _last_date;
        /// <summary>
        /// This starts at 0. last_date next to it starts null and is never stamped automatically.
        /// </summary>
        private Nullable<int> _last_change = 0;

        /// <summary>
        /// 主菜式code
        /// </summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// 菜式子项code
        /// </summary>
        public int child_id
        {
            set { _child_id = value; }
            get { return _child_id; }
        }
        /// <summary>
        /// 是否可增菜
        /// </summary>
        public string tcchg_flag
        {
            set { _tcchg_flag = value; }
            get { return _tcchg_flag; }
        }
        /// <summary>
        /// 菜式排序号
        /// </summary>
        public Nullable<int> sort_id
        {
            set { _sort_id = value; }
            get { return _sort_id; }
        }
        /// <summary>
        /// 套菜数量
        /// </summary>
        public Nullable<decimal> cs_qty
        {
            set { _cs_qty = value; }
            get { return _cs_qty; }
        }
        /// <summary>
        /// 定位更改日期
        /// </summary>
        public Nullable<DateTime> last_date
        {
            set { _last_date = value; }
            get { return _last_date; }
        }
        /// <summary>
        /// 定位修改方式
        /// </summary>
        public Nullable<int> last_change
        {
            set { _last_change = value; }
            get { return _last_change; }
        }
        /// <summary>
        /// 加价（菜式）
        /// </summary>
        public decimal add_prc { get; set; }
        /// <summary>
        /// 套餐规格ID：子菜式sort > 0 表示为 规格码ID
        /// </summary>
        public int chg_id { get; set; } = 0;
        /// <summary>
        /// 子菜规格名称，替换保证子菜显示为实际菜名
        /// </summary>
        public string main_name { get; set; }
        #endregion Model
    }
}
