/*
 * Describes one catalog item as a serializable model: identity, class, brand, supplier, stock
 * flags, a family of prices, and display-only fields. Eleven price properties (price, base_price,
 * sale_price, vip_price, base_price2 to base_price5, vip_price2, vip_price3, bottom_sale_price)
 * plus special_price share one setter pattern: the value is stored, formatted by
 * Utils.ToStringAmtEx with the bill_price rounding setting, and parsed back with
 * Convert.ToDecimal. What a caller reads may therefore differ from what it assigned. have_stock
 * and ItemSubno substitute a fallback when their stored value is null or empty. Most other members
 * are plain auto-properties with no logic.
 */
using MILELOR.Utility;
using System;

namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// 商品档
    /// </summary>

    [Serializable]
    public class bi_t_item_info : IParam
    {
        /// <summary>
        /// Sets nothing, so every backing field starts at its type default: have_stock reads null
        /// until assigned, and ItemSubno falls through to item_subno.
        /// </summary>
        public bi_t_item_info()
        { }
        #region Public

        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_subname { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string item_brandname { get; set; }
        public string unit_no { get; set; }
        public string item_size { get; set; }
        public string product_area { get; set; }

        private decimal _price;
        public decimal price 
        { 
            get { return _price; }
            set 
            { 
                _price = value;
                // _price must hold the new value before this line because ToStringAmtEx reads the
                // field. The field is then overwritten with the parsed result. Convert.ToDecimal
                // uses the current culture and throws FormatException if the returned string does
                // not parse, so the setter can fail even for an ordinary decimal.
                _price = Convert.ToDecimal(Utils.ToStringAmtEx(_price, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }
        private decimal _base_price;
        public decimal base_price
        {
            get { return _base_price; }
            set 
            {
                _base_price = value;
                // Same store, format and parse sequence as price, so base_price also keeps only
                // what the bill_price formatting yields.
                _base_price = Convert.ToDecimal(Utils.ToStringAmtEx(_base_price, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }

        private decimal _sale_price;
        public decimal sale_price 
        { 
            get { return _sale_price; }
            set 
            {
                _sale_price = value;
                // sale_price follows the same formatting round trip. Comparing an assigned value
                // with the value read back can show a difference when the formatting drops digits.
                _sale_price = Convert.ToDecimal(Utils.ToStringAmtEx(_sale_price, Utility.Enum.EnumAmtRounding.bill_price));
            } 
        }
        public string combine_sta { get; set; }
        public string display_flag { get; set; }
        public string item_other1 { get; set; }
        public string item_other2 { get; set; }
        public string item_other3 { get; set; }
        public string sup_no { get; set; }
        private string _have_stock;
        public string have_stock 
        { 
            get { return _have_stock; }
            set
            {
                // Assigning null or "" stores "1", so after any assignment the getter never
                // returns null or empty. Example: have_stock = "" then reading gives "1", while
                // have_stock = "0" stays "0". A property that was never assigned still reads null
                // because the getter has no fallback.
                if (string.IsNullOrEmpty(value))
                    _have_stock = "1";
                else
                    _have_stock = value;
            }
        }

        public string allow_discount { get; set; }
        public string change_price { get; set; }
        public string item_flag { get; set; }
        /// <summary>
        /// integral_rate is a plain decimal with no formatting round trip, unlike the price
        /// properties.
        /// </summary>
        public decimal integral_rate { get; set; }
        public string data_lock { get; set; }

        private decimal _vip_price;
        public decimal vip_price
        {
            get { return _vip_price; }
            set
            {
                _vip_price = value;
                // vip_price goes through the same format and parse step, so a failure inside
                // ToStringAmtEx or the parse surfaces when the setter is called.
                _vip_price = Convert.ToDecimal(Utils.ToStringAmtEx(_vip_price, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }

        public string counter_code { get; set; }
        /// <summary>
        /// update_time is non-nullable, so an item that never had it set reads DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime update_time { get; set; }
        public decimal item_num1 { get; set; }
        public decimal item_num2 { get; set; }
        public decimal item_num3 { get; set; }
        public string barcode { get; set; }

        private decimal _base_price2;
        public decimal base_price2
        {
            get { return _base_price2; }
            set
            {
                _base_price2 = value;
                // base_price2 to base_price5 each repeat this pattern against their own backing
                // field. Every setter must write its own field before the formatting call, or it
                // would format a stale value.
                _base_price2 = Convert.ToDecimal(Utils.ToStringAmtEx(_base_price2, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }
        private decimal _base_price3;
        public decimal base_price3
        {
            get { return _base_price3; }
            set
            {
                _base_price3 = value;
                _base_price3 = Convert.ToDecimal(Utils.ToStringAmtEx(_base_price3, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }
        private decimal _base_price4;
        public decimal base_price4
        {
            get { return _base_price4; }
            set
            {
                _base_price4 = value;
                _base_price4 = Convert.ToDecimal(Utils.ToStringAmtEx(_base_price4, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }
        private decimal _base_price5;
        public decimal base_price5
        {
            get { return _base_price5; }
            set
            {
                _base_price5 = value;
                _base_price5 = Convert.ToDecimal(Utils.ToStringAmtEx(_base_price5, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }

        private decimal _vip_price2;

        public decimal vip_price2
        {
            get { return _vip_price2; }
            set
            {
                _vip_price2 = value;
                // vip_price2 and vip_price3 also apply the bill_price round trip.
                _vip_price2 = Convert.ToDecimal(Utils.ToStringAmtEx(_vip_price2, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }
        private decimal _vip_price3;
        public decimal vip_price3
        {
            get { return _vip_price3; }
            set
            {
                _vip_price3 = value;
                _vip_price3 = Convert.ToDecimal(Utils.ToStringAmtEx(_vip_price3, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }
        public decimal valid_day { get; set; }
        public string abc { get; set; }
        public string sn_flag { get; set; }

        private decimal _bottom_sale_price;
        public decimal bottom_sale_price
        {
            get { return _bottom_sale_price; }
            set
            {
                _bottom_sale_price = value;
                // bottom_sale_price is formatted like the other prices, so any comparison of a
                // sale price against it uses already-formatted values on both sides.
                _bottom_sale_price = Convert.ToDecimal(Utils.ToStringAmtEx(_bottom_sale_price, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }

        public string integral_type { get; set; }
        public string cmgrp_no { get; set; }
        public string colorcm_bar { get; set; }
        public string colorcm_type { get; set; }
        public string item_stuff { get; set; }
        public string item_mianliao { get; set; }
        public string item_deliao { get; set; }
        public string item_season { get; set; }
        public string item_year { get; set; }
        public string birth_com { get; set; }
        public string birth_doc { get; set; }
        public string birth_brand { get; set; }
        public string sale_type { get; set; }
        public string sheet_type { get; set; }
        public string safety { get; set; }
        public string item_type { get; set; }
        public string store_condition { get; set; }
        public string import { get; set; }
        public string have_batch { get; set; }
        public string sale_first { get; set; }
        public string item_chem_name { get; set; }
        public string standard_code { get; set; }
        public decimal limit_qty { get; set; }
        public string ephedrine_flag { get; set; }
        public string disa_no { get; set; }
        public string display_col { get; set; }
        public decimal item_out_tax { get; set; }

        public string PicUrl { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string PYCode { get; set; }

        /// <summary>
        /// 真实库存
        /// </summary>
        public string true_stock { get; set; }

        /// <summary>
        /// The = 0 initializer bypasses the setter, so a new item's special_price is zero without
        /// ever passing through ToStringAmtEx.
        /// </summary>
        private decimal _special_price = 0;
        /// <summary>
        /// 商品特价
        /// </summary>
        public decimal special_price 
        {
            get { return _special_price; }
            set 
            {
                _special_price = value;
                // Only assignments through the property are formatted. Code that sets the property
                // to 0 still triggers the format and parse step.
                _special_price = Convert.ToDecimal(Utils.ToStringAmtEx(_special_price, Utility.Enum.EnumAmtRounding.bill_price));
            }
        }


        /// <summary>
        /// 大类代码标识:季节
        /// </summary>
        public string item_clsnameflag0 { get; set; }

        /// <summary>
        /// 中类代码标识,"风格"
        /// </summary>

        public string item_cls_nameflag1 { get; set; }

        /// <summary>
        /// 小类代码标识
        /// </summary>
        public string item_clsnameflag2 { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name { get; set; }

        /// <summary>
        /// 辅助条码
        /// </summary>
        public string help_barcode { get; set; }


        /// <summary>
        /// 零售价格(带上￥和千分符的)
        /// </summary>
        public string strbase_price { get; set; }

        /// <summary>
        /// 成交价(带上￥和千分符的)
        /// </summary>
        public string strprice { get; set; }


        /// <summary>
        /// 成交金额(只用于显示,程序没有用到)
        /// </summary>
        public decimal? NAmt { get; set; }

        /// <summary>
        /// 成交数量(只用于显示,程序没有用到)
        /// </summary>
        public decimal? NNum { get; set; }

        /// <summary>
        /// 成交折扣(只用于显示,程序没有用到)
        /// </summary>
        public decimal? NPrice { get; set; }

        /// <summary>
        /// 業績百分比(用于控制酒文化的显示函数,程序没有用到)
        /// </summary>
        public decimal? NYJPrice { get; set; }

        /// <summary>
        /// sort is an int with no logic and defaults to 0 for every item.
        /// </summary>
        public int sort { get; set; }


        private string itemsubno;
        public string ItemSubno 
        {            
            get 
            { 
                // Returns the locally assigned value when it is non-empty, otherwise item_subno.
                // Example: with itemsubno null and item_subno "A01" the getter gives "A01". After
                // ItemSubno = "B02" it gives "B02". Assigning "" reverts to "A01". The setter
                // never changes item_subno.
                if (string.IsNullOrEmpty(itemsubno))
                    return item_subno;
                else
                    return itemsubno;
            }
            set { itemsubno = value; }
        }


        /// <summary>
        /// 售价转换编辑后金额
        /// </summary>
        public decimal? EditPrice { get; set; }

        /// <summary>
        /// 售价计算转换积分单位价格列
        /// </summary>
        public decimal VipExchangeSalePrice { get; set; }

        /// <summary>
        /// 售价计算转换积分单位数量列
        /// </summary>
        public decimal VipExchangeNum { get; set; }

        /// <summary>
        /// 售价计算转换积分单位积分值
        /// </summary>
        public decimal VipExchangeIntegral { get; set; }

        /// <summary>
        /// 打印类别 -1:皮衣标签,0:不打印标签,1:牛子标签,2:吊牌,3:指定商品打印批次标签
        /// </summary>
        public string pub_flag3 { get; set; } = "0";


        /// <summary>
        /// Defaults to an empty string instead of null, so string checks on SpecialType work on a
        /// new item without a null test. pub_flag3 similarly starts at "0".
        /// </summary>
        public string SpecialType { get; set; } = string.Empty;
        #endregion
        #region Model
        #endregion Model
    }
}
