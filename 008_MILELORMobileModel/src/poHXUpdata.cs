/*
 * Pairs one co_t_order_main record with its co_t_order_child rows on the upPosData base, in the
 * same shape as bnHXUpdata.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 订货核销
    /// </summary>
    public class poHXUpdata : upPosData
    {
        /// <summary>
        /// 订货主单
        /// </summary>
        private MILELOR.Mobile.Model.co_t_order_main _master;
        /// <summary>
        /// 订货主单
        /// </summary>
        public MILELOR.Mobile.Model.co_t_order_main master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 订货子单
        /// </summary>
        private List<MILELOR.Mobile.Model.co_t_order_child> _detail;
        /// <summary>
        /// 订货子单
        /// </summary>
        public List<MILELOR.Mobile.Model.co_t_order_child> detail
        {
            // detail stays null until a list is assigned, so code that reads it must handle null
            // before iterating.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
