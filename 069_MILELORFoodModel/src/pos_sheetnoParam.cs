/*
 * Carries the keys for a sheet-number counter request: company and branch (defaulted from SysParam
 * at creation), shift number, a YYMMDD date string and an optional maximum flow number, plus two
 * flags. Every property is a plain pass-through with no validation.
 */
namespace MILELOR.Food.Model
{
    public class pos_sheetnoParam : IParam
    {
        /// <summary>
        /// The default is read from SysParam.softId when the object is created.
        /// </summary>
        private int _softid = SysParam.softId;
        public int softid
        {
            get
            {
                return _softid;
            }
            set
            {
                _softid = value;
            }
        }

        /// <summary>
        /// 门店
        /// </summary>
        private string _branch_no = SysParam.BranchNo;

        /// <summary>
        /// Defaults to SysParam.BranchNo at creation and can be overwritten per request.
        /// </summary>
        public string branch_no
        {
            get
            {
                return _branch_no;
            }
            set
            {
                _branch_no = value;
            }
        }

        private string _jh_no;
        /// <summary>
        /// 交班号
        /// </summary>
        public string jh_no
        {
            get
            {
                return _jh_no;
            }
            set
            {
                _jh_no = value;
            }
        }

        /// <summary>
        /// A six-character string in the same YYMMDD form as the date segment of the pos_master
        /// sheet_no layout; it is not a DateTime, so callers must format it themselves.
        /// </summary>
        private string _oper_date;
        /// <summary>
        /// pos销售主表中的交易日期YYMMDD
        /// </summary>
        public string oper_date
        {
            get
            {
                return _oper_date;
            }
            set
            {
                _oper_date = value;
            }
        }

        /// <summary>
        /// An int?, so null means no maximum was supplied, which is distinct from 0.
        /// </summary>
        private int? _max_flow;
        /// <summary>
        /// 最大流水号
        /// </summary>
        public int? max_flow
        {
            get
            {
                return _max_flow;
            }
            set
            {
                _max_flow = value;
            }
        }

        /// <summary>
        /// 修改最大值
        /// </summary>
        public bool isSaveMax { get; set; }

        /// <summary>
        /// 10000段pos交易单独流水
        /// </summary>
        public bool ISPosTrade { get; set; }
    }
}
