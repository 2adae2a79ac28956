/*
 * Carries a lookup on one item's nz_no and size: the nullable ids identify the item, brand_no,
 * nz_no and item_size start as empty strings, and isHasnz_no and isHasItem_size start false.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 查找编码是否有属性编码和尺码修改的时候用到的实体
    /// </summary>
    public partial class bi_item_NznoParam
    {

        #region  Set data

        /// <summary>
        /// Nullable, so an id left unset is null rather than 0.
        /// </summary>
        private System.Nullable<int> _softid;
        private System.Nullable<int> _item_id;
        /// <summary>
        /// 商家平台编号
        /// </summary>
        public System.Nullable<int> softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 条码记录ID
        /// </summary>
        public System.Nullable<int> item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }

        #endregion

        /// <summary>
        /// 品牌编码
        /// </summary>
        private string _brand_no = string.Empty;
        /// <summary>
        /// Starts as string.Empty rather than null, though a caller may still assign null.
        /// </summary>
        public string brand_no
        {
            set { _brand_no = value; }
            get { return _brand_no; }
        }

        /// <summary>
        /// 品类信息
        /// </summary>
        private string _nz_no = string.Empty;
        public string nz_no
        {
            set { _nz_no = value; }
            get { return _nz_no; }
        }

        /// <summary>
        /// 尺码
        /// </summary>
        private string _item_size = string.Empty;
        public string item_size
        {
            set { _item_size = value; }
            get { return _item_size; }
        }

        /// <summary>
        /// 查找的nz_no是否有值
        /// </summary>
        private bool _isHasnz_no = false;
        public bool isHasnz_no
        {
            // A stored flag, not computed: setting nz_no never changes it, so whoever runs the
            // lookup must set it; isHasItem_size works the same way for item_size.
            set { _isHasnz_no = value; }
            get { return _isHasnz_no; }
        }

        /// <summary>
        /// 查找的item_size是否有值
        /// </summary>
        private bool _isHasItem_size = false;
        public bool isHasItem_size
        {
            set { _isHasItem_size = value; }
            get { return _isHasItem_size; }
        }
    }
}
