/*
 * Holds one row linking a plan code to an item year and an is_cy value through pass-through string
 * properties.
 */
namespace MILELOR.Mobile.Model
{
    public class lq_limityear
    {
        /// <summary>
        /// 计划
        /// </summary>
        private string _lqat_no;
        public string lqat_no { get { return this._lqat_no; } set { this._lqat_no = value; } }
        /// <summary>
        /// 年份
        /// </summary>
        private string _item_year;
        /// <summary>
        /// The year is text, so comparisons order values as strings, not numbers.
        /// </summary>
        public string item_year { get { return this._item_year; } set { this._item_year = value; } }
        /// <summary>
        /// 协议
        /// </summary>
        private string _is_cy;
        public string is_cy { get { return this._is_cy; } set { this._is_cy = value; } }
    }
}
