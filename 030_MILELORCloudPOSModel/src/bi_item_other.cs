/*
 * Holds extra descriptive text for one item of a merchant: product, category, size, color,
 * attribute, group and branch notes, one further memo and a flag. Every property stores and
 * returns its private field unchanged, with no defaults beyond the language's own.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_item_other
    {
        #region  Set data

        /// <summary>
        /// softid and item_id are non-nullable ints here, so an unset key reads as 0 rather than
        /// null.
        /// </summary>
        private int _softid;
        /// <summary>
        /// 下载系统编码
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private int _item_id;
        /// <summary>
        /// 系统条码编号
        /// </summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _cpm_memo;
        /// <summary>
        /// 符尾 产品名
        /// </summary>
        public string cpm_memo
        {
            set { _cpm_memo = value; }
            get { return _cpm_memo; }
        }
        private string _qx_memo;
        /// <summary>
        /// 品类名
        /// </summary>
        public string qx_memo
        {
            set { _qx_memo = value; }
            get { return _qx_memo; }
        }
        private string _size_memo;
        /// <summary>
        /// 尺码名称
        /// </summary>
        public string size_memo
        {
            set { _size_memo = value; }
            get { return _size_memo; }
        }
        /// <summary>
        /// qd_memo has no summary; it is stored text like the other memos.
        /// </summary>
        private string _qd_memo;
        public string qd_memo
        {
            set { _qd_memo = value; }
            get { return _qd_memo; }
        }
        /// <summary>
        /// The memo strings are independent; none is filled from another.
        /// </summary>
        private string _prop_memo;
        /// <summary>
        /// 140基本属性
        /// </summary>
        public string prop_memo
        {
            set { _prop_memo = value; }
            get { return _prop_memo; }
        }
        private string _color_memo;
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_memo
        {
            set { _color_memo = value; }
            get { return _color_memo; }
        }
        private string _group_memo;
        /// <summary>
        /// 130组合商品属性
        /// </summary>
        public string group_memo
        {
            set { _group_memo = value; }
            get { return _group_memo; }
        }
        private string _branch_memo;
        /// <summary>
        /// 180分店属性
        /// </summary>
        public string branch_memo
        {
            set { _branch_memo = value; }
            get { return _branch_memo; }
        }
        /// <summary>
        /// Only "Y" has a stated meaning; any other text, or null, is stored the same way and
        /// nothing here checks it.
        /// </summary>
        private string _other_flag1;
        /// <summary>
        /// "Y"外码全角上传
        /// </summary>
        public string other_flag1
        {
            set { _other_flag1 = value; }
            get { return _other_flag1; }
        }

        #endregion
    }
}
