/*
 * Pairs a list of SelectMN with a list of SelectCuXiaoInfo. Both start null, and each getter hands
 * back the stored list itself, so callers must assign a list before adding to it and will see each
 * other's changes.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class SelectCuXiaoResult
    {
        private List<SelectMN> _selMNList;
        private List<SelectCuXiaoInfo> _cuXiaoList;
        /// <summary>
        /// 满减促销列表信息
        /// </summary>
        public List<SelectMN> selMNList
        {
            get { return _selMNList; }
            set { _selMNList = value; }
        }
        /// <summary>
        /// 促销活动列表信息
        /// </summary>
        public List<SelectCuXiaoInfo> cuXiaoList
        {
            get { return _cuXiaoList; }
            set { _cuXiaoList = value; }
        }
    }
}
