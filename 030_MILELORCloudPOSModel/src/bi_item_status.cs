/*
 * Records one item's sale status for a given branch_jg: softid and item_id identify the item and
 * item_status holds a status code, each property storing its field unchanged.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_item_status
    {
        #region  Set data

        private int _softid;
        /// <summary>
        /// 唯一标识值
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private int _item_id;
        /// <summary>
        /// 条码单号 bi_item
        /// </summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _branch_jg;
        /// <summary>
        /// 机构ID
        /// </summary>
        public string branch_jg
        {
            set { _branch_jg = value; }
            get { return _branch_jg; }
        }
        /// <summary>
        /// Held as a string, so codes are text such as "1" or "9", and values outside the four
        /// listed are accepted unchecked.
        /// </summary>
        private string _item_status;
        /// <summary>
        /// 1允许 2拒绝 3件数管理 9允许多价位折扣
        /// </summary>
        public string item_status
        {
            set { _item_status = value; }
            get { return _item_status; }
        }

        #endregion

    }
}
