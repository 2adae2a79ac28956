/*
 * Holds a result flag, a name and three decimal amounts, each a plain field behind a pass-through
 * property. Nothing derives pay_amt from sheet_amt and cut_amt or checks that the three agree.
 */
namespace MILELOR.Mobile.Model
{
    public class SelectMN
    {
        private string _result_type;
        private string _stamp_name;
        private decimal _sheet_amt;
        /// <summary>
        /// cut_amt and pay_amt default to 0, like sheet_amt, so an instance read before assignment
        /// reports zero rather than null. A comparison such as sheet_amt &gt;= cut_amt is left to
        /// the caller.
        /// </summary>
        private decimal _cut_amt;
        private decimal _pay_amt;
        /// <summary>
        /// 返回标识
        /// </summary>
        public string result_type
        {
            get { return _result_type; }
            set { _result_type = value; }
        }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string stamp_name
        {
            get { return _stamp_name; }
            set { _stamp_name = value; }
        }
        /// <summary>
        /// 单据金额
        /// </summary>
        public decimal sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        /// <summary>
        /// 控制金额
        /// </summary>
        public decimal cut_amt
        {
            get { return _cut_amt; }
            set { _cut_amt = value; }
        }
        /// <summary>
        /// 扣除金额
        /// </summary>
        public decimal pay_amt
        {
            get { return _pay_amt; }
            set { _pay_amt = value; }
        }

    }
}
