/*
 * Carries one ic_t_inout_store_master record with its ic_t_inout_store_detail rows on the
 * upPosData base, so both move as one object.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 退货核销
    /// </summary>
    public class roHXUpdata : upPosData
    {
        /// <summary>
        /// 退货主单
        /// </summary>
        private MILELOR.Mobile.Model.ic_t_inout_store_master _master;
        /// <summary>
        /// 退货主单
        /// </summary>
        public MILELOR.Mobile.Model.ic_t_inout_store_master master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 退货子单
        /// </summary>
        private List<MILELOR.Mobile.Model.ic_t_inout_store_detail> _detail;
        /// <summary>
        /// 退货子单
        /// </summary>
        public List<MILELOR.Mobile.Model.ic_t_inout_store_detail> detail
        {
            // No list is created by default; a null detail means none was assigned, so callers
            // must set one before adding rows.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
