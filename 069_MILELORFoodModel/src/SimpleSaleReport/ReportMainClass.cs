/*
 * Class-level sales report row, the element type of ReportModelAll.LstReportMainClass. It holds
 * class and sub-class codes and names with a quantity and an amount. sub_qty and real_amt start at
 * zero, not null, and softid takes SysParam.softId at construction.
 */
using System;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportMainClass : IParam
    {
        private int _softid = SysParam.softId;
        private decimal? _sub_qty = Decimal.Zero;
        private string _jh_no;
        private int? _item_id;
        private string _item_name;
        private string _parent_no;
        private decimal? _real_amt = Decimal.Zero;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }

        public string cls_no { get; set; }

        public string cls_name { get; set; }

        public string parent_no
        {
            get { return _parent_no; }
            set { _parent_no = value; }
        }

        public string cs_cls_no { get; set; }

        public string cs_cls_name { get; set; }

        /// <summary>
        /// Zero by default; assigning null is allowed and is kept as null.
        /// </summary>
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }
    }
}
