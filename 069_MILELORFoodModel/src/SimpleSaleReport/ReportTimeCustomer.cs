/*
 * Element of ReportModelAll.LstReportTimeCustomer with an hour, a count and an amount.
 */
namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportTimeCustomer:IParam
    {
        private decimal _real_amt= 0.00M;
        public long Thour { get; set; }

        public decimal man_nums { get; set; }

        public decimal real_amt {
            get
            {
                return _real_amt;
            }
            set
            {
                _real_amt = value;
            }
        }

        /// <summary>
        /// A string here, formatted from SysParam.softId at construction.
        /// </summary>
        public string softid { get; set; } = SysParam.softId.ToString();
    }
}
