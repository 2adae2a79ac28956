/*
 * Bundles one co_t_order_main record with its list of co_t_order_child rows on top of the
 * upPosData base, so both travel together as one object; poHXUpdata uses the same two types.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 备货核销
    /// </summary>
    public class bnHXUpdata : upPosData
    {
        /// <summary>
        /// 备货主单
        /// </summary>
        private MILELOR.Mobile.Model.co_t_order_main _master;
        /// <summary>
        /// 备货主单
        /// </summary>
        public MILELOR.Mobile.Model.co_t_order_main master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 备货子单
        /// </summary>
        private List<MILELOR.Mobile.Model.co_t_order_child> _detail;
        /// <summary>
        /// 备货子单
        /// </summary>
        public List<MILELOR.Mobile.Model.co_t_order_child> detail
        {
            // The list starts null, so callers must assign one before adding rows.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
