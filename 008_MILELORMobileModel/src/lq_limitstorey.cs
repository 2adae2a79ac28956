/*
 * Holds one row linking a plan code to a floor code plus an is_cy value, each a string stored and
 * returned unchanged through its property.
 */
namespace MILELOR.Mobile.Model
{
    //楼层限购
    public class lq_limitstorey
    {
        /// <summary>
        /// 限购计划
        /// </summary>
        private string _lqat_no;
        /// <summary>
        /// Every field starts as null.
        /// </summary>
        public string lqat_no { get { return this._lqat_no; } set { this._lqat_no = value; } }
        /// <summary>
        /// 楼层
        /// </summary>
        private string _storey_id;
        public string storey_id { get { return this._storey_id; } set { this._storey_id = value; } }
        /// <summary>
        /// 协议
        /// </summary>
        private string _is_cy;
        public string is_cy { get { return this._is_cy; } set { this._is_cy = value; } }
    }
}
