/*
 * Sub-class sales report row, the element type of ReportModelAll.LstReportSmallClass. It holds
 * class and sub-class codes and names, parent_no and jh_no, with a quantity and an amount.
 */
using System;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportSmallClass: IParam
    {
        /// <summary>
        /// Captured per instance at construction.
        /// </summary>
        private int _softid = SysParam.softId;
        /// <summary>
        /// sub_qty and real_amt start at zero rather than null; only an explicit null assignment
        /// clears them.
        /// </summary>
        private decimal? _sub_qty = Decimal.Zero;
        private string _jh_no;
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
