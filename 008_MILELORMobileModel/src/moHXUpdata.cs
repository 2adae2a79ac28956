/*
 * Pairs an ic_t_dist_inout_master record with its ic_t_dist_inout_detail rows on the upPosData
 * base, so both travel as one object.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 调入核销
    /// </summary>
    public class moHXUpdata : upPosData
    {
        /// <summary>
        /// 调入主单
        /// </summary>
        private MILELOR.Mobile.Model.ic_t_dist_inout_master _master;
        /// <summary>
        /// 调入主单
        /// </summary>
        public MILELOR.Mobile.Model.ic_t_dist_inout_master master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 调入子单
        /// </summary>
        private List<MILELOR.Mobile.Model.ic_t_dist_inout_detail> _detail;
        /// <summary>
        /// 调入子单
        /// </summary>
        public List<MILELOR.Mobile.Model.ic_t_dist_inout_detail> detail
        {
            // detail has no initializer and stays null until set; the class adds no members beyond
            // this master and detail pair.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
