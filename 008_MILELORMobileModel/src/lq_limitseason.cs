/*
 * Holds one season condition of a coupon restriction in the same three-string shape as the
 * custom-brand condition, with the season text in place of the brand name.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 优惠券限制方式季节实体Model
    /// </summary>
    public class lq_limitseason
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
        /// 季节
        /// </summary>		
        private string _item_season;
        public string item_season
        {
            get { return _item_season; }
            set { _item_season = value; }
        }
        /// <summary>
        /// 0:符合 1:不符合
        /// </summary>		
        private string _is_cy;
        /// <summary>
        /// Follows the same convention as the brand condition: the strings "0" and "1", with any
        /// other value or null stored without a check.
        /// </summary>
        public string is_cy
        {
            get { return _is_cy; }
            set { _is_cy = value; }
        }
    }
}
