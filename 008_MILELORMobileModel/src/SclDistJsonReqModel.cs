/*
 * Wraps SclDistJsonDetailReqModel entries in one object under items. The list starts null rather
 * than empty, so code reading items must handle null as well as zero entries.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class SclDistJsonReqModel
    {
        /// <summary>
        /// 物流配送
        /// </summary>
        private List<MILELOR.Mobile.Model.SclDistJsonDetailReqModel> _items = null;

        /// <summary>
        /// 物流配送
        /// </summary>
        public List<MILELOR.Mobile.Model.SclDistJsonDetailReqModel> items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
}
