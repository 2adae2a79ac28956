/*
 * Pairs a softid integer with a list of yd_sa_t_operator_i records in one parameter object; softid
 * starts at 0 and the list at null until set.
 */
namespace MILELOR.Mobile.Model
{
    using System.Collections.Generic;

    public class YdOperatorParam
    {
        private int _softid;
        private List<yd_sa_t_operator_i> _operatorList;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 列表
        /// </summary>
        public List<yd_sa_t_operator_i> operatorList
        {
            set { _operatorList = value; }
            get { return _operatorList; }
        }
    }
}
