/*
 * Describes a VIP type: number and name, Sale_Way and flag strings, a memo, and a nullable
 * discount and pay rate that may be left unset.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class VipTypeInfo
    {
        public int SoftId { get; set; }
        public string VipType_No { get; set; }
        public String VipType_Name { get; set; }
        public string Sale_Way { get;set;}
        public string Is_integral { get; set; }
        public string Is_spare { get; set; }
        public Decimal? Discount { get; set; }
        public String Vip_memo { get; set; }
        public Decimal? Pay_rate { get; set; }
    }
}
