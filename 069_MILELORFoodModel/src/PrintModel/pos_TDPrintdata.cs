/*
 * Groups the data for a checkout printout into one object: a desk header, a transaction master, a
 * list of item lines and a list of payment lines. The constructor creates all four, so a fresh
 * instance never starts with null members, though the public setters can still replace them with
 * null. Almost every amount and quantity is held as a string, so any code that sums or compares
 * these values must parse them first.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 结账页面打印参数模型(__TDPrint_data)
    /// </summary>
    public class pos_TDPrintdata
    {
        /// <summary>
        /// Creates Desk, Master, Details and Pay up front, so callers can fill a new instance
        /// without null checks.
        /// </summary>
        public pos_TDPrintdata()
        {
            Desk = new TDPrintdesk();
            Master = new TDPrintmaster();
            Details = new List<TDPrintdetail>();
            Pay = new List<TDPrintPay>();
        }

        /// <summary>
        /// 桌台打印头（桌位）
        /// </summary>
        public TDPrintdesk Desk { get; set; }

        /// <summary>
        /// 消费交易打印单身(点菜)
        /// </summary>
        public TDPrintmaster Master { get; set; }
        /// <summary>
        /// Starts as an empty list from the constructor, so an instance with no item lines has a
        /// count of zero rather than a null list.
        /// </summary>
        public List<TDPrintdetail> Details { get; set; }

        /// <summary>
        /// 收银打印
        /// </summary>
        public List<TDPrintPay> Pay { get; set; }
    }

    /// <summary>
    /// 桌台打印头（桌位）(pos_TDPrintdata.Desk)
    /// </summary>
    public class TDPrintdesk
    {
        /// <summary>
        /// softid is a plain int with no default here, so it reads 0 until set, unlike the param
        /// classes that copy SysParam.softId.
        /// </summary>
        public int softid { get; set; }

        public string branch_no { get; set; }

        public string branch_name { get; set; }

        public string dr_no { get; set; }

        public string dr_name { get; set; }

        public string tablet_no { get; set; }

        public string Kc_dr_no { get; set; }

        public string sheet_no { get; set; }

        public string sect_no { get; set; }

        public string sect_name { get; set; }

        public string oper_id { get; set; }

        public string oper_name { get; set; }

        public string open_time { get; set; }

        /// <summary>
        /// people_nums is text, like the name and time fields around it, so no numeric check is
        /// applied to it.
        /// </summary>
        public string people_nums { get; set; }

        public string subtitle1 { get; set; }

        public string subtitle2 { get; set; }

        public string bottom1 { get; set; }

        public string bottom2 { get; set; }

        public string bottom3 { get; set; }

        public string bottom4 { get; set; }

        public string printremark1 { get; set; }

        public string printremark2 { get; set; }

        public string phone { get; set; }

        public string checkoutPerson { get; set; }
    }

    /// <summary>
    /// 消费交易打印单身(点菜)(pos_TDPrintdata.Master)
    /// </summary>
    public class TDPrintmaster
    {
        public string flow_no { get; set; }

        public string jh { get; set; }

        public string server_man { get; set; }

        public string oper_id { get; set; }

        public string oper_name { get; set; }

        public string save_order { get; set; }

        public string remark { get; set; }

        /// <summary>
        /// The amount fields from here down are strings; adding them needs parsing, and the decimal
        /// separator in the text will affect that parse.
        /// </summary>
        public string org_amt { get; set; }

        public string real_amt { get; set; }

        public string pay_amt { get; set; }

        public string ml_amt { get; set; }

        public string service_amt { get; set; }

        public string pay_info { get; set; }

        public string vip_no { get; set; }

        public string vip_addr { get; set; }

        public string vipAddIntegral { get; set; }

        public string vipReduceIntegral { get; set; }

        public string vip_totamt { get; set; }

        public string vip_integral { get; set; }

        public string spare_amt { get; set; }

        public string vip_info { get; set; }

        public string total_qty { get; set; }

        public string total_amt { get; set; }

        public string settle_date { get; set; }

        public string backamt { get; set; }

    }

    /// <summary>
    /// 消费交易打印单身(点菜)(pos_TDPrintdata.Details)
    /// </summary>
    public class TDPrintdetail
    {
        public string item_name { get; set; }

        public string item_barcode { get; set; }

        public string item_subno { get; set; }

        public string cls_name { get; set; }

        /// <summary>
        /// cls_sort is an int that reads 0 when unset, so an unset line sorts ahead of any line
        /// with a positive sort value.
        /// </summary>
        public int cls_sort { get; set; }

        public string unit { get; set; }

        public string qtyunit { get; set; }

        public string oper_date { get; set; }

        /// <summary>
        /// qty is text while ret_qty is a non-nullable decimal, so an unset ret_qty reads 0 and the
        /// two can't be compared without parsing qty first.
        /// </summary>
        public string qty { get; set; }

        public decimal ret_qty { get; set; }

        public string org_prc { get; set; }

        public string real_prc { get; set; }

        public string org_amt { get; set; }

        public string real_amt { get; set; }

        public string sale_man { get; set; }

        public string add_amt { get; set; }

        public string order_man { get; set; }

        public string order_time { get; set; }

        public string taste { get; set; }

        public string method { get; set; }

        public string item_size { get; set; }
    }

    /// <summary>
    /// 收银打印单身(pos_TDPrintdata.Pay)
    /// </summary>
    public class TDPrintPay
    {
        public string pay_type { get; set; }

        public string pay_way { get; set; }

        public string PayWayName { get; set; }

        /// <summary>
        /// pay_amt is text, so summing the Pay list requires parsing each entry.
        /// </summary>
        public string pay_amt { get; set; }

        public string card_no { get; set; }
    }
}
