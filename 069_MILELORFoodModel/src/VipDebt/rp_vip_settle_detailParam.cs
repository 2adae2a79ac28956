/*
 * Holds one detail line, the element type of rp_vip_settle_masterParam.Listsettle_detail. Its
 * three amounts start at 0.00 rather than null, so sums over fresh lines give zero, though the
 * setters still accept null. softid is copied from SysParam.softId when the object is built.
 */
using System;


namespace MILELOR.Food.Model.VipDebt
{
    public class rp_vip_settle_detailParam : IParam
    {
        public string vip_no { get; set; }
        public string sheet_no { get; set; }
        public DateTime? debt_date { get; set; }
        public string voucher_no { get; set; }
        private decimal? _needpay_amt = 0.00M;
        public decimal? needpay_amt { get { return _needpay_amt; } set { _needpay_amt = value; } }
        private decimal? _pay_amt = 0.00M;
        public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; } }
        private decimal? _free_amt = 0.00M;
        public decimal? free_amt { get { return _free_amt; } set { _free_amt = value; } }
        public int softid { get; set; } = SysParam.softId;
    }
}
