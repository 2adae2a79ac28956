/*
 * Plain data shapes for sales orders: so_masterResult holds one sheet's header, so_details holds
 * one item line, and so_detailmores holds sub-rows keyed by item_id, color_id and cm_id. No
 * methods run here; values are only assigned and read. Reference members, the lists included, stay
 * null until set, while non-nullable ints and decimals start at 0. so_details keeps its sub-rows
 * as a list of mi_detailmores, not so_detailmores, so filling that list needs mi_detailmores
 * objects.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 商品信息,销售订货,最大可能是销售单。用ERP提供DataTable直接转换
    /// </summary>
    public class so_details
    {
        /// <summary>
        /// Integer item key; it reads 0 when never set, so 0 cannot be told apart from a missing
        /// id.
        /// </summary>
        public int item_id { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        public string unit_no { get; set; }
        /// <summary>
        /// Prices are decimal, so fractional amounts stay exact; 0 stands both for a zero price and
        /// for no value given.
        /// </summary>
        public decimal sale_prc { get; set; }
        public decimal vip_prc { get; set; }
        /// <summary>
        /// Quantity is decimal, so fractional amounts such as 1.5 can be held.
        /// </summary>
        public decimal sub_qty { get; set; }
        public string brand_no { get; set; }
        public string brand_name { get; set; }
        public string item_area { get; set; }
        /// <summary>
        /// 商品款码
        /// </summary>
        public List<MILELOR.Tools.Model.mi_detailmores> detailmoreLst { get; set; }
        /// <summary>
        /// Three text and three decimal spare slots named only by index; the code gives them no
        /// fixed meaning.
        /// </summary>
        public string str_memo1 { get; set; }
        public string str_memo2 { get; set; }
        public string str_memo3 { get; set; }
        public decimal num_memo1 { get; set; }
        public decimal num_memo2 { get; set; }
        public decimal num_memo3 { get; set; }
        public string item_memo { get; set; }
        /// <summary>
        /// big_saleprc and big_vipprc are stored next to curr_pack, but nothing here derives them
        /// from sale_prc or vip_prc, so each must be filled on its own.
        /// </summary>
        public decimal big_saleprc { get; set; }
        public decimal big_vipprc { get; set; }
        public decimal curr_pack { get; set; }
        public string item_sex { get; set; }
        public string item_season { get; set; }
        public string item_year { get; set; }
        public string cls_no { get; set; }
        /// <summary>
        /// Numbered counterparts of vip_prc and big_vipprc; there is no fallback to the unnumbered
        /// fields, so an unset tier reads as 0.
        /// </summary>
        public decimal vip_prc2 { get; set; }
        public decimal big_vipprc2 { get; set; }
        public decimal vip_prc3 { get; set; }
        public decimal big_vipprc3 { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal item_stock { get; set; }
    }
   
    /// <summary>
    /// so_details对应的子编码
    /// </summary>
    public class so_detailmores
    {
        /// <summary>
        /// Matches a so_details line only by equal item_id value; no object reference ties a
        /// sub-row to its parent.
        /// </summary>
        public int item_id { get; set; }

        public int color_id { get; set; }

        public int cm_id { get; set; }

         //订单订货量
        public decimal detail_qty { get; set; }

        public string color_name { get; set; }

        public string cm_name { get; set; }

        /// <summary>
        /// Barcode text for one item_id, color_id and cm_id combination; nothing here checks it
        /// against item_barcode.
        /// </summary>
        public string colorcm_bar { get; set; }
    }

    /// <summary>
    /// Header of one sales sheet; its nullable members let an absent amount, id or date be told
    /// apart from 0 or the default date.
    /// </summary>
    public class so_masterResult
    {
        public int? softid { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 供应商.this.sys_config.Sys_WHNO
        /// </summary>
        public string cust_no { get; set; }

        /// <summary>
        /// 站点编码
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? sheet_amt { get; set; }

        /// <summary>
        /// 操作人编码
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 业务员资料
        /// </summary>
        public string deal_man { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date { get; set; }

        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date { get; set; }

        /// <summary>
        /// 审核状态，Y表示已审核，N表示未审核
        /// </summary>
        public string approve_flag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string cust_name { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string cust_addr { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string cust_tel { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string cust_mobil { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string cust_man { get; set; }

        /// <summary>
        /// 站点名字
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 业务名称
        /// </summary>
        public string deal_man_name { get; set; }

        /// <summary>
        /// Plain string with no declared format; callers cannot assume it is non-empty or that it
        /// names an existing sheet_no.
        /// </summary>
        public string order_sheet { get; set; }

        /// <summary>
        /// 是否是退
        /// </summary>
        public string ret_flag { get; set; }
    }
}
