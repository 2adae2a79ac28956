/*
 * Holds one row linking a plan code to a zg_id and an is_cy value, each a string passed through
 * unchanged.
 */
namespace MILELOR.Mobile.Model
{
    //专柜限购
    public class lq_limitzg
    {
        /// <summary>
        /// 限购计划
        /// </summary>
        private string _lqat_no;
        public string lqat_no { get { return this._lqat_no; } set { this._lqat_no = value; } }
        /// <summary>
        /// 专柜
        /// </summary>
        private string _zg_id;
        /// <summary>
        /// Nothing here checks the format of zg_id.
        /// </summary>
        public string zg_id { get { return this._zg_id; } set { this._zg_id = value; } }
        /// <summary>
        /// 协议
        /// </summary>
        private string _is_cy;
        public string is_cy { get { return this._is_cy; } set { this._is_cy = value; } }
    }
}
