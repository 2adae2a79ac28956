/*
 * Holds two nullable dates on top of what AppTransParam supplies. Both start null, and the
 * accessors store any pair of values with no check that beginDate comes before endDate.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class GetSclTransListReqModel : MILELOR.Mobile.Model.AppTransParam
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime? _beginDate = null;

        /// <summary>
        /// 结束日期
        /// </summary>
        private DateTime? _endDate = null;

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? beginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
    }
}
