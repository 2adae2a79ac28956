/*
 * Bundles one ic_t_inout_store_master record with its ic_t_inout_store_detail rows on the
 * upPosData base; roHXUpdata holds the same two types.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 收货核销
    /// </summary>
    public class piHXUpdata : upPosData
    {
        /// <summary>
        /// 收货主单
        /// </summary>
        private MILELOR.Mobile.Model.ic_t_inout_store_master _master;
        /// <summary>
        /// 收货主单
        /// </summary>
        public MILELOR.Mobile.Model.ic_t_inout_store_master master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 收货子单
        /// </summary>
        private List<MILELOR.Mobile.Model.ic_t_inout_store_detail> _detail;
        /// <summary>
        /// 收货子单
        /// </summary>
        public List<MILELOR.Mobile.Model.ic_t_inout_store_detail> detail
        {
            // The class never creates this list, so a freshly built instance has a null detail,
            // and callers must assign one before adding rows.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
