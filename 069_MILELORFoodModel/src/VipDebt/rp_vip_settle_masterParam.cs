/*
 * Holds a settlement master record whose detail lines live in Listsettle_detail. pay_amt and
 * free_amt start at 0.00 and softid at SysParam.softId. Every other field, including the detail
 * list, starts null, so code that walks Listsettle_detail must assign or check it first.
 */
using System;
using System.Collections.Generic;


namespace MILELOR.Food.Model.VipDebt
{
    public class rp_vip_settle_masterParam : IParam
    {
        public string sheet_no { get; set; }
        public string vip_no { get; set; }
        public DateTime? start_date { get; set; }
        public DateTime? end_date { get; set; }
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        private decimal? _pay_amt = 0.00M;
        public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; } }
        private decimal? _free_amt = 0.00M;
        public decimal? free_amt { get { return _free_amt; } set { _free_amt = value; } }
        public string oper_id { get; set; }
        public string oper_name { get; set; }
        public DateTime? oper_date { get; set; }
        public string approve_man { get; set; }
        public DateTime? approve_date { get; set; }
        public string approve_flag { get; set; }
        public string approve_flagname { get; set; }
        public string m_memo { get; set; }
        public List<rp_vip_settle_detailParam> Listsettle_detail { get; set; }
        /// <summary>
        /// These fields sit beside the record fields and are not derived from them; nothing here
        /// keeps Query_dateStart before Query_dateEnd.
        /// </summary>
        public string querType { get; set; }
        public string querValue { get; set; }
        public DateTime? Query_dateStart { get; set; }
        public DateTime? Query_dateEnd { get; set; }
        public string BranchNo { get; set; }
        public string voucher_no { get; set; }
        public int softid { get; set; } = SysParam.softId;
    }
}
