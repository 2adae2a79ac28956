/*
 * Result shape for an order header and its children. pos_masterorderResult carries sheet, amount,
 * flag, customer, vip and order fields, and keeps its lines in pos_orderDetailList and its
 * payments in pos_orderPayList. selectPosMasterOrderResult wraps a list of such headers as the
 * answer to a query.
 */
using MILELOR.Utility.database;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_masterorderǩ븨
    ///</summary>
    public class pos_masterorderResult
    {

        /// <summary>
        /// The amounts are nullable decimals except order_amt. pos_ver is a plain int that reads 0
        /// when unset.
        /// </summary>
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string org_sheet { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? real_amt { get; set; }
        public decimal? pay_amt { get; set; }
        public decimal? ml_amt { get; set; }
        public string ret_flag { get; set; }
        public string appr_flag { get; set; }
        public string pos_memo { get; set; }
        public string sheet_type { get; set; }
        public string oper_txt { get; set; }
        public string deal_no { get; set; }
        public string oper_id { get; set; }
        public string jh_no { get; set; }
        public string vip_no { get; set; }
        public string pos_frm { get; set; }
        public string sect_no { get; set; }
        public string desk_no { get; set; }
        public int pos_ver { get; set; }
        public string cust_name { get; set; }
        public string cust_tel { get; set; }
        public string cust_addr { get; set; }

        public string vip_addr { get; set; }

        public decimal? vip_integral { get; set; }

        public string vip_name { get; set; }

        public string consignee { get; set; }

        public decimal order_amt { get; set; }

        public string ys_date { get; set; }

        public string th_barcode { get; set; }

        public string th_pass { get; set; }

        /// <summary>
        /// oper_date, order_date and ys_date are strings, so their format comes from the code that
        /// fills them.
        /// </summary>
        public string oper_date { get; set; }

        public string branch_no { get; set; }

        public string sale_sheet { get; set; }

        public string order_jg { get; set; }

        public string order_date { get; set; }

        public string order_flag { get; set; }

        public string receiver_no { get; set; }

        /// <summary>
        /// Both child lists start as null, so code reading them must check for null before
        /// iterating.
        /// </summary>
        public List<pos_detailorderResult> pos_orderDetailList { get; set; }
        public List<pos_payorderResult> pos_orderPayList { get; set; }

    }


    /// <summary>
    /// 查询零售预约单 返回结果集
    /// </summary>
    public class selectPosMasterOrderResult
    {
        /// <summary>
        /// Despite its name, this list holds pos_masterorderResult headers, each with its own
        /// detail and pay lists. It also starts as null.
        /// </summary>
        public List<pos_masterorderResult> pos_orderDetailList { get; set; }
    }

    
}
