/*
 * Holds one color for a merchant: an id, a code, a name and a sort order, each property reading
 * and writing its private field directly with no checks.
 */
namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_color
    {
        /// <summary>
        /// Declared int although the note says bigint, so a softid must fit the int range.
        /// </summary>
        private int _softid; //         bigint    
        private int _color_id; //         int    
        /// <summary>
        /// color_no and color_name are up to 40 and 50 characters per the notes; nothing here
        /// enforces those lengths.
        /// </summary>
        private string _color_no; //         varchar(40)    
        private string _color_name; //         varchar(50)    
        /// <summary>
        /// Defaults to 0, so colors never given a sort value all share order 0.
        /// </summary>
        private int _color_sort; //         int    

        #region  Set data

        /// <summary>
        /// 商户平台编号
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 颜色ID
        /// </summary>
        public int color_id
        {
            set { _color_id = value; }
            get { return _color_id; }
        }
        /// <summary>
        /// 颜色编码
        /// </summary>
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string color_name
        {
            set { _color_name = value; }
            get { return _color_name; }
        }
        /// <summary>
        /// 颜色排序
        /// </summary>
        public int color_sort
        {
            set { _color_sort = value; }
            get { return _color_sort; }
        }

        #endregion
    }
}
