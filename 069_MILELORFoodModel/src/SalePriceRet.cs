/*
 * Defines the data exchanged for a sale price lookup. SalePriceParam carries one item's candidate
 * prices (base, big-unit, three VIP tiers, and nullable desk, takeaway, house and distribution
 * prices) together with the flags and codes that go with them, and SalePriceRet carries the
 * answer. Both can hold a batch: the param nests further params in listsale, and the result nests
 * SalePriceModel entries in list. The types only hold values and compute nothing.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class SalePriceParam : IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public string BranchNo { get; set; } = SysParam.BranchNo;

        public decimal big_saleprc { get; set; }
        public decimal sale_prc { get; set; }
        public bool is_integral { get; set; }
        public string itemcs_flag { get; set; }
        public string unitType { get; set; }
        public string viptype_no { get; set; }
        public decimal unit_factor { get; set; }
        public string zk_flag { get; set; }
        public decimal vip_prc { get; set; }
        public decimal big_vipprc { get; set; }
        public decimal vip_prc2 { get; set; }
        public decimal big_vipprc2 { get; set; }
        public decimal vip_prc3 { get; set; }
        public decimal big_vipprc3 { get; set; }
        /// <summary>
        /// These five prices are decimal?, so null marks a price that was never set, unlike the
        /// non-nullable prices above, which read 0 when unset.
        /// </summary>
        public decimal? vipdesk_prc { get; set; }
        public decimal? togo_prc { get; set; }
        public decimal? house_prc { get; set; }
        public decimal? viphouse_prc { get; set; }
        public decimal? dist_prc { get; set; }
        public string drtype_no { get; set; }
        public int item_id { get; set; }
        public string item_size { get; set; }
        public vip_typeinfo vip_typeinfo { get; set; }

        /// <summary>
        /// 优惠价
        /// </summary>
        public decimal Ysale_prc { get; set; }

        public int Sort { get; set; }

        /// <summary>
        /// Starts null, so code that walks a batch must check it or create it first; each entry is
        /// itself a SalePriceParam and can nest its own listsale.
        /// </summary>
        public List<SalePriceParam> listsale { get; set; }
    }


    public class SalePriceRet:IResult
    {

        /// <summary>
        /// Price is decimal?, so it can be left unset, which is distinct from a price of 0.
        /// </summary>
        public decimal? Price { get; set; }
        public string SaleSheet_no { get; set; }
        public string SaleType { get; set; }
        public bool Is_integral { get; set; }
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// Starts null like listsale.
        /// </summary>
        public List<SalePriceModel> list { get; set; }
    }

    public class SalePriceModel
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// Sort is the only field SalePriceModel shares with SalePriceParam apart from the company
        /// and branch tags, so it is what can pair a list entry with a listsale entry; nothing here
        /// enforces that pairing.
        /// </summary>
        public int Sort { get; set; }
        public decimal? Price { get; set; }
        public string SaleSheet_no { get; set; }
        public string SaleType { get; set; }
        public bool Is_integral { get; set; }
    }
}
