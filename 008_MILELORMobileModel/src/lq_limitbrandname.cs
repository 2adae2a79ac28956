/*
 * Holds one custom-brand condition of a coupon restriction as three string properties, each a
 * plain get/set over a private field, so any value, null included, is stored as given.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 优惠券限制方式自定义品牌实体Model
    /// </summary>
    public class lq_limitbrandname
    {
        /// <summary>
        /// 属性值
        /// </summary>		
        private string _lqat_no;
        public string lqat_no
        {
            get { return _lqat_no; }
            set { _lqat_no = value; }
        }
        /// <summary>
        /// 自定义品牌名称
        /// </summary>		
        private string _item_brandname;
        public string item_brandname
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
        /// <summary>
        /// 0:符合 1:不符合
        /// </summary>		
        private string _is_cy;
        /// <summary>
        /// Kept as text rather than a number, so the flag values are the strings "0" and "1"; the
        /// setter accepts any other string or null unchanged.
        /// </summary>
        public string is_cy
        {
            get { return _is_cy; }
            set { _is_cy = value; }
        }
    }
}
