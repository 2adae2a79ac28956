/*
 * Holds one debt movement entry: debt_amt and free_amt start at 0.00, softid comes from
 * SysParam.softId at construction, and the remaining fields start null.
 */
using System;


namespace MILELOR.Food.Model.VipDebt
{
    public class rp_vipdebt_flowParam : IParam
    {
        public string vip_no { get; set; }
        public DateTime? oper_date { get; set; }
        public string oper_type { get; set; }
        public string sheet_no { get; set; }
        private decimal? _debt_amt = 0.00M;
        public decimal? debt_amt { get { return _debt_amt; } set { _debt_amt = value; } }
        private decimal? _free_amt = 0.00M;
        public decimal? free_amt { get { return _free_amt; } set { _free_amt = value; } }
        public int softid { get; set; } = SysParam.softId;
    }
}
