/*
 * Bundles one pos_master with lists of pos_detail, pos_pay and pos_detailtaste objects. Each list
 * starts as null, not empty, so a caller must assign one before calling Add, or a
 * NullReferenceException follows.
 */
using System.Collections.Generic;

namespace MILELOR.Import.Model
{
    public class saleUpdata
    {
        private pos_master _master;
        public pos_master master { get { return _master; } set { _master = value; } }

        private List<pos_detail> _detail;
        public List<pos_detail> detail { get { return _detail; } set { _detail = value; } }

        private List<pos_pay> _pay;
        public List<pos_pay> pay { get { return _pay; } set { _pay = value; } }

        private List<pos_detailtaste> _tastes;
        public List<pos_detailtaste> tastes { get { return _tastes; } set { _tastes = value; } }
    }
}
