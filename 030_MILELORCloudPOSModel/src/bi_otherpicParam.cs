/*
 * Describes one stored picture for a merchant: its type, the item or supplier number it belongs
 * to, its sort position and relative path, each property storing its field unchanged.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_otherpicParam
    {
        #region  Set data

        private int _softid;
        /// <summary>
        /// pic_type is text; codes outside the listed 1 to 7 are stored unchecked.
        /// </summary>
        private string _pic_type;
        private string _data_no;
        /// <summary>
        /// Nullable, so an unset sort stays null, distinct from 0, the value the summary calls the
        /// default.
        /// </summary>
        private System.Nullable<int> _pic_sort;
        private string _pic_path;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 图片类型1头图2详细图3营业执照4系统小图5色码图6拼码图7标签图
        /// </summary>
        public string pic_type
        {
            set { _pic_type = value; }
            get { return _pic_type; }
        }
        /// <summary>
        /// 条码单号或者供应商号
        /// </summary>
        public string data_no
        {
            set { _data_no = value; }
            get { return _data_no; }
        }
        /// <summary>
        /// 图片排序，0为默认
        /// </summary>
        public System.Nullable<int> pic_sort
        {
            set { _pic_sort = value; }
            get { return _pic_sort; }
        }
        /// <summary>
        /// 图片存储相对路径
        /// </summary>
        public string pic_path
        {
            set { _pic_path = value; }
            get { return _pic_path; }
        }

        #endregion
    }
}
