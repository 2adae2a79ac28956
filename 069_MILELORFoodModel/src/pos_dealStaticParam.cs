/*
 * Gathers the statistics of a table's current business. pos_dealStaticParam holds the scalar
 * totals for one deal together with lists of rows broken down by class, big class, item, payment
 * way and VIP card, a desk summary and the items to print. Each row type is a small class that
 * copies its own softId from SysParam when built. The lists and dealDesk have no initializer, so
 * they stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;


namespace MILELOR.Food.Model
{
    /// <summary>
    /// 台位当前生意（加工统计）
    ///  1:对应当前生意表 pos_deal_b 
    ///  2:对应当前台位 pos_sect_b 
    /// </summary>
    public class pos_dealStaticParam:IParam
    {
        public int softId { get; set; } = SysParam.softId;
        public string dealNo { get; set; }
        public int orderQty { get; set; }
        public DateTime? dealBegin { get; set; }
        public decimal saleAmt { get; set; }
        /// <summary>
        /// The name realAtm stands as written; readers must use this spelling.
        /// </summary>
        public decimal realAtm { get; set; }
        public string operId { get; set; }
        public string jhNo { get; set; }
        public string branchNo { get; set; }

        public decimal workAmt { get; set; }
        public DateTime? endDate { get; set; }
        public decimal deskAmt { get; set; }
        public decimal freeAmt { get; set; }
        public decimal mlAmt { get; set; }
        public decimal saleGiveAmt { get; set; }
        public decimal disAmt { get; set; }
        public decimal retAmt { get; set; }
        public int peopleNum { get; set; }
        public decimal spec_amtfree { get; set; }
        public decimal cp_value { get; set; }
        public int vipPayQty { get; set; }
        public decimal vipPayAmt { get; set; }
        public decimal vipGiveAmt { get; set; }

        public List<dealNowOfCls> dealClsLst { get; set; }
        /// <summary>
        /// Uses the same dealNowOfCls row type as dealClsLst, so both breakdowns have the same
        /// fields.
        /// </summary>
        public List<dealNowOfCls> dealBigClsLst { get; set; }
        public List<dealNowOfItem> dealItemLst { get; set; }
        public List<dealNowOfPay> dealPayLst { get; set; }
        public List<dealNowOfVip> dealVipLst { get; set; }

        public dealNowOfDesk dealDesk { get; set; }
        /// <summary>
        /// Rows are pos_deal_item instances, each naming one item of a deal by deal_no, jh_no and
        /// item id.
        /// </summary>
        public List<pos_deal_item> LstdealPrintItem { get; set; }

        /// <summary>
        /// A public field rather than a property, starting true; code that reflects only over
        /// properties will not see it.
        /// </summary>
        public bool Find = true;
    }

    /// <summary>
    /// 付款统计
    /// </summary>
    [Serializable]
    public class dealNowOfPay
    {
        /// <summary>
        /// dealNowOfPay is the only class in this file marked [Serializable].
        /// </summary>
        public int softId { get; set; } = SysParam.softId;

        public string payWay { get; set; }
        public string payWayName { get; set; }
        public decimal payAmt { get; set; }
    }

    /// <summary>
    /// 当前生意菜品统计
    /// </summary>
    public class dealNowOfItem
    {
        public int softId { get; set; } = SysParam.softId;
        /// <summary>
        /// itemNo is an int, unlike the string codes used elsewhere in this file.
        /// </summary>
        public int itemNo { get; set; }
        public string itemName { get; set; }
        public decimal saleQty { get; set; }
        public decimal saleAmt { get; set; }
        public decimal giveQty { get; set; }
        /// <summary>
        /// The only row type here that carries a unit code.
        /// </summary>
        public string Unit_no { get; set; }
    }

    /// <summary>
    /// 当前生意菜品分类
    /// </summary>
    public class dealNowOfCls
    {
        public int softId { get; set; } = SysParam.softId;
        public int clsNo { get; set; }
        public string clsName { get; set; }
        public decimal saleQty { get; set; }
        public decimal saleAmt { get; set; }
        public decimal giveQty { get; set; }
    }

    /// <summary>
    /// 当前生意vip卡使用统计
    /// </summary>
    public class dealNowOfVip
    {
        public int softId { get; set; } = SysParam.softId;
        public string payWay { get; set; }
        /// <summary>
        /// One row per payWay, with its spareCash amount.
        /// </summary>
        public decimal spareCash { get; set; }
    }

    /// <summary>
    /// Desk-level amounts for the current deal: cash total, service, mincons and cover amounts,
    /// each a decimal that starts at 0.
    /// </summary>
    public class dealNowOfDesk
    {
        public int softId { get; set; } = SysParam.softId;
        public decimal cash_total { get; set; }
        public decimal service_amt { get; set; }
        public decimal mincons_amt { get; set; }
        public decimal cover_amt { get; set; }
    }
}
