/*
 * Bundles a softid integer with a list of yd_sa_t_oper_grant records into one parameter object;
 * softid defaults to 0 and the list to null until assigned.
 */
namespace MILELOR.Mobile.Model
{
    using System.Collections.Generic;

    public class YdOperGrantParam
    {
        private int _softid;
        private List<yd_sa_t_oper_grant> _operGrantList;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 列表
        /// </summary>
        public List<yd_sa_t_oper_grant> operGrantList
        {
            set { _operGrantList = value; }
            get { return _operGrantList; }
        }
    }
}
