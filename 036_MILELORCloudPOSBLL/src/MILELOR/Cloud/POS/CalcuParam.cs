/*
 * Holds, as settable properties with no logic of their own, the settings and inputs passed along
 * with one item: string and bool flags, the sheet number, the item, the unit type, member type and
 * info, quantity, and an optional price.
 */
namespace MILELOR.Cloud.POS
{
    public class CalcuParam
    {
        //无限制柜台管理软件ID            
        public int softid { get; set; }

        public string branch_jg { get; set; }

        //按真实积分处理
        public bool realintegral { get; set; }

        public string IsMoneyRudPriceAmt { get; set; }

        public string moneyround { get; set; }

        //积分不为零是否允许兑零元
        public string isAllow { get; set; }

        //是否允许俩个活动相互叠加
        public string isMoreDis { get; set; }

        public string isMaxPackVipDiscount { get; set; }

        //单据号
        public string sheetNo { get; set; }

        //商品
        public Model.bi_item item { get; set; }

        //价格类型
        public string unitType { get; set; }

        public string viptype_no { get; set; }

        public bool isIntegral { get; set; }

        /// <summary>
        /// The backing field is hidden from debugger views, so the quantity shows only through
        /// qtyValue.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal kc;
        public decimal qtyValue
        {
            get
            {
                return this.kc;
            }
            set
            {
                this.kc = value;
            }
        }

        public Model.vip_infoResult vipInfo { get; set; }
        
        //单价
        public decimal? EditPrice { get; set; }

        public bool isEighteen { get; set; }
    }
}
