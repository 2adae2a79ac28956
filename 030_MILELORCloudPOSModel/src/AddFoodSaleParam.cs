/*
 * Carries what is needed to add one item to a sale sheet: merchant, branch, price, sheet number,
 * item, unit type, member type and info, quantity, an optional edited price and several discount
 * flags.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class AddFoodSaleParam
    {
        public int softid { get; set; }

        public string branch_jg { get; set; }

        public decimal pri { get; set; }

        public string sheetNo { get; set; }

        public bi_item item { get; set; }

        public string unitType { get; set; }

        public string viptype_no { get; set; }

        public bool isIntegral { get; set; }

        public decimal qtyValue { get; set; }

        public vip_infoResult vipInfo { get; set; }

        /// <summary>
        /// Nullable, so null (no edited price) stays distinct from an edited price of 0.
        /// </summary>
        public decimal? EditPrice { get; set; }

        public bool isEighteen { get; set; }

        public string isMoreDis { get; set; }

        /// <summary>
        /// 判断零售价是否已经参加会员价格了 += (如果存在此标记就不参加会员价格 默认值(空))
        /// </summary>
        public string isMaxPackVipDiscount { get; set; }

        /// <summary>
        /// 允许超过零售价销售, 限量销售判断(如果存在此标记则允许 默认值(空))
        /// </summary>
        public string allowVipTallSale { get; set; }
    }
}
