/*
 * A plain settings record for one member type, marked Serializable so the runtime's serializers
 * can persist it; the nullable softid and discount keep an absent value apart from zero.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    [Serializable]
    public class vip_typeinfoResult
    {
        public int? softid { get; set; }
        public string viptype_no { get; set; }
        public string viptype_name { get; set; }
        public string sale_way { get; set; }
        public string is_integral { get; set; }
        public string is_spare { get; set; }
        public decimal? discount { get; set; }
        public string vip_memo { get; set; }
        public string is_app { get; set; }
        public decimal pay_rate { get; set; }
        public string vpaychatid { get; set; }
        public string vpaychatname { get; set; }
        public string parent_no { get; set; }
        public bool have_child { get; set; }
        public bool Is_Expire { get; set; }
        public bool IsOrderReturnGoods { get; set; } = false;
    }
}
