/*
 * Result row per stored item, with text identifiers, an item_id and several decimal quantity
 * fields. None of the quantities are derived from one another in this class; surplus_qty, for
 * instance, is whatever was assigned, not qty minus out_qty.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class vip_storlistResult
    {
        public string item_subno { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 寄存总数量
        /// </summary>
        public decimal qty { get; set; }

        /// <summary>
        /// 已取出数量
        /// </summary>
        public decimal out_qty { get; set; }

        /// <summary>
        /// 剩余未取数量
        /// </summary>
        public decimal surplus_qty { get; set; }

        /// <summary>
        /// memo is free text that may be null.
        /// </summary>
        public string memo { get; set; }

        /// <summary>
        /// Non-nullable int, so an unset item_id is 0.
        /// </summary>
        public int item_id { get; set; }

        public String item_barcode { get; set; }

        /// <summary>
        /// 本次寄存数量
        /// </summary>
        public decimal totalqty { get; set; }

        /// <summary>
        /// now_qty and all_qty, like the other quantities, are non-nullable decimals that read as 0
        /// when never set.
        /// </summary>
        public decimal now_qty { get; set; }

        public decimal all_qty { get; set; }
    }
}
