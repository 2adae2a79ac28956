/*
 * Holds one row linking a plan code to a supplier code plus an is_cy value, each a string passed
 * through its property unchanged.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 供应商限购
    /// </summary>
    public class lq_limitsup
    {
        /// <summary>
        /// 限购计划
        /// </summary>
        private string _lqat_no;
        public string lqat_no { get { return this._lqat_no; } set { this._lqat_no = value; } }
        /// <summary>
        /// 供应商
        /// </summary>
        private string _sup_no;
        public string sup_no { get { return this._sup_no; } set { this._sup_no = value; } }
        /// <summary>
        /// 协议
        /// </summary>
        private string _is_cy;
        /// <summary>
        /// is_cy accepts any string, null included.
        /// </summary>
        public string is_cy { get { return this._is_cy; } set { this._is_cy = value; } }
    }
}
