/*
 * Carries one decimal amount and two strings with no behaviour; each property passes straight
 * through to its field, so a new instance has ret_amt 0 and both strings null.
 */
namespace MILELOR.Mobile.Model
{
    public class ManJianCuXiaoInfo
    {
        private decimal _ret_amt;
        private string _ret_sheet;
        /// <summary>
        /// Kept as a string rather than a bool, so any test on it is an exact ordinal comparison in
        /// which null, empty and padded text all differ from a flag literal.
        /// </summary>
        private string _ret_isintegral;
        /// <summary>
        /// 返券金额
        /// </summary>
        public decimal ret_amt
        {
            get { return _ret_amt; }
            set { _ret_amt = value; }
        }
        /// <summary>
        /// 促销单号
        /// </summary>
        public string ret_sheet
        {
            get { return _ret_sheet; }
            set { _ret_sheet = value; }
        }
        /// <summary>
        /// 是否参与积分
        /// </summary>
        public string ret_isintegral
        {
            get { return _ret_isintegral; }
            set { _ret_isintegral = value; }
        }
    }
}
