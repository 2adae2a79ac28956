/*
 * Pairs one tz_t_master record with its list of tz_t_detail rows under the upPosData base, so a
 * master and its lines move as one object.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 发货核销
    /// </summary>
    public class fhHXUpdata : upPosData
    {
        /// <summary>
        /// 发货主单
        /// </summary>
        private MILELOR.Mobile.Model.tz_t_master _master;
        /// <summary>
        /// 发货主单
        /// </summary>
        public MILELOR.Mobile.Model.tz_t_master master
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// 发货子单
        /// </summary>
        private List<MILELOR.Mobile.Model.tz_t_detail> _detail;
        /// <summary>
        /// 发货子单
        /// </summary>
        public List<MILELOR.Mobile.Model.tz_t_detail> detail
        {
            // detail is null until assigned, so code that reads it must check for null before
            // iterating.
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
