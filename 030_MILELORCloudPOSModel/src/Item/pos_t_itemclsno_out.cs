/*
 * Plain record of a branch, an item class, a display flag, a sort number and a memo; each property
 * reads and writes its private field with no checks or side effects.
 */
namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// pos_t_itemclsno_out 的摘要说明
    /// </summary>
    public class pos_t_itemclsno_out
    {
        #region 属性及变量
        private string _branch_no;
        private string _item_clsno;
        /// <summary>
        /// Stored as given: the setter does not limit it to the Y and N values its comment lists,
        /// and null is kept.
        /// </summary>
        private string _display_flag;
        /// <summary>
        /// An int, so an unset sort_id is 0 and ties with any row given 0.
        /// </summary>
        private int _sort_id;
        private string _memo;

        /// <summary>
        /// 门店号
        /// </summary>
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }
        /// <summary>
        /// 商品分类
        /// </summary>
        public string item_clsno
        {
            get
            {
                return _item_clsno;
            }
            set
            {
                _item_clsno = value;
            }
        }
        /// <summary>
        /// 是否显示 Y： 显示 N 不显示
        /// </summary>
        public string display_flag
        {
            get
            {
                return _display_flag;
            }
            set
            {
                _display_flag = value;
            }
        }
        /// <summary>
        /// 排序号
        /// </summary>
        public int sort_id
        {
            get
            {
                return _sort_id;
            }
            set
            {
                _sort_id = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
            }
        }
        #endregion
    }
}
