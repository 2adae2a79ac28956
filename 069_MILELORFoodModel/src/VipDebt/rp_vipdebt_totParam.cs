/*
 * Holds a total per vip_no, with needpay_amt starting at 0.00 and softid at SysParam.softId.
 */
namespace MILELOR.Food.Model.VipDebt
{
    public class rp_vipdebt_totParam : IParam
    {
        public string vip_no { get; set; }
        private decimal? _needpay_amt = 0.00M;
        public decimal? needpay_amt { get { return _needpay_amt; } set { _needpay_amt = value; } }
        public int softid { get; set; } = SysParam.softId;
    }
}
