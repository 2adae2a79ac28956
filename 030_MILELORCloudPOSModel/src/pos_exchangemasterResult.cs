/*
 * Header row of an exchange sheet with branch, vip, total_score, checkout state and sale figures.
 * Here oper_date is a nullable DateTime, not a string.
 */
using MILELOR.Utility.database;
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_exchange_masterresult
    ///</summary>
    public class pos_exchangemasterResult
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string vip_no { get; set; }
        public DateTime? oper_date { get; set; }
        public string jh_no { get; set; }
        public decimal total_score { get; set; }
        /// <summary>
        /// checkout_flag and its text checkout_flag_name are separate properties and nothing links
        /// them, so whoever fills one must fill the other.
        /// </summary>
        public int checkout_flag { get; set; }
        public string checkout_flag_name { get; set; }
        public string sale_no { get; set; }
        public decimal sale_amt { get; set; }
        public decimal add_amt { get; set; }

    }
}
