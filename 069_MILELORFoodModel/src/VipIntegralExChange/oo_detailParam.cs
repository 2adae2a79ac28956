/*
 * Holds a detail line, the element type of oo_masterParam.Listoo_detail. Every numeric field is
 * nullable with no default and starts null, except softid, which copies SysParam.softId.
 */
using System;


namespace MILELOR.Food.Model.VipIntegralExChange
{
    public class oo_detailParam : IParam
    {
        public string sheet_no { get; set; }
        public int? sheet_sort { get; set; }
        public int? item_id { get; set; }
        public string input_bar { get; set; }
        public decimal? max_pack { get; set; }
        public decimal? max_qty { get; set; }
        public string unit_no { get; set; }
        public decimal? in_qty { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? give_qty { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? sub_amt { get; set; }
        public decimal? org_amt { get; set; }
        /// <summary>
        /// valid_date is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime valid_date { get; set; }
        public string m_memo { get; set; }
        public decimal? curr_pack { get; set; }
        public int? softid { get; set; } = SysParam.softId;

    }
}
