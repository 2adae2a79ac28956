/*
 * Holds a list query's reply: counts and totals with order and product lists, plus response and
 * text strings. order keeps only an id and a state, while product carries prices, amounts and
 * stock for each item. The lists stay null until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class GetorderlistResult 
    {
        /// <summary>
        /// 订单个数
        /// </summary>
        public  int   orderCount { get; set; }

        /// <summary>
        /// 菜品信息列表
        /// </summary>
        public List<product> productList { get; set; }

        /// <summary>
        /// 订单信息列表
        /// </summary>
        public List<order>  orderlist { get;set;}
        /// <summary>
        /// 菜品总个数
        /// </summary>
        public int  productTotal {get;set ;}
        /// <summary>
        /// 下发企业Id_【P优平台】_【其他平台】
        /// </summary>
        public int  enterpriseId {get;set ;}
        /// <summary>
        ///  门店Id_【P优平台】_【其他平台】 
        ///  门店id不能直接去更新订单状态
        /// </summary>
        public string storeId {get;set ;}
        /// <summary>
        /// 门店名称_【P优平台】_【其他平台】
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 订单总金额_【P优平台】_【其他平台】
        /// </summary>
        public decimal  totalPayPrice {get;set ;}

        /// <summary>
        /// response and text sit beside the data, and nothing here ties them to whether the lists
        /// were filled.
        /// </summary>
        public string response { get; set; }

        public string text { get; set; }
    }


    /// <summary>
    /// 订单获取列表参数
    /// </summary>
    public class order 
    {
        /// <summary>
        /// 订单Id，作为更新订单信息关联ID
        /// </summary>
        public string orderId { get; set;}

        /// <summary>
        /// 订单状态_【P优平台】_【其他平台】
        /// </summary>
        public string orderState { get; set; }
    }

    /// <summary>
    /// Each product keeps both a current and an original price and amount, so the two can differ
    /// for each item.
    /// </summary>
    public class product 
    {
        public decimal currentPrice { get; set; }

        public decimal originalPrice { get; set; }

        public decimal currentAmt { get; set; }

        public decimal originalAmt { get; set; }

        public bool isCollection { get; set; }

        public int enterpriseId { get; set; }

        public int productId { get; set; }

        public string productImageUrl { get; set; }

        public string productName { get; set; }

        public string productSale { get; set; }

        public bool isExtraAttribute { get; set; }

        public int productInstock { get; set; }

        /// <summary>
        /// productNumber is decimal while productInstock is int, so a fractional number can be held
        /// but stock is whole.
        /// </summary>
        public decimal productNumber { get; set; }

        /// <summary>
        /// storeId is a decimal here while GetorderlistResult.storeId is a string, so copying
        /// between them needs a conversion.
        /// </summary>
        public decimal storeId { get; set; }
    }

}
