/*
 * Holds one company payment flow row for a sheet as an IParam, with softid prefilled from
 * SysParam.
 */
namespace MILELOR.Food.Model
{
    public class pos_cmpy_flowParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public string flow_id { get; set; }
        public string sheet_no { get; set; }
        public string oper_id { get; set; }
        /// <summary>
        /// Kept as text rather than DateTime, so its format is whatever the caller writes.
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// Both amounts are nullable, so an unset amount reads null, not 0.
        /// </summary>
        public decimal? pay_amt { get; set; }
        public string pay_flag { get; set; }
        public string cmpy_no { get; set; }
        public decimal? sheet_amt { get; set; }
        /// <summary>
        /// 对方单位经手人
        /// </summary>
        public string cmpy_man { get; set; }

        public string deal_no { get; set; }

        public string rever_flag { get; set; }
    }
}
