/*
 * Holds a softid integer and a list of yd_sa_t_operator_i_type records as one parameter object;
 * the setters store values unchecked, and the list starts null.
 */
namespace MILELOR.Mobile.Model
{
    using System.Collections.Generic;

    public class YdOperatorTypeParam
    {
        private int _softid;
        private List<yd_sa_t_operator_i_type> _operatorTypeList;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public List<yd_sa_t_operator_i_type> operatorTypeList
        {
            set { _operatorTypeList = value; }
            get { return _operatorTypeList; }
        }
    }
}
