namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// One deposit-history row per operation; oper_type is a string code, so comparisons must use
    /// text values like "0", not numbers.
    /// </summary>
    public class vip_store_his
    {
        /// <summary>
        /// 账套 softid
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        ///  机构代码 branch_no
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 货品id item_id
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 会员卡号 vip_no
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 业务日期 oper_date 
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 操作类型 oper_type	 寄存：0, 取货：1 申请：2、交货：3、调店：9
        /// </summary>
        public string oper_type { get; set; }
        /// <summary>
        /// 寄存数量 out_qty
        /// </summary>
        public decimal out_qty { get; set; }
        /// <summary>
        /// 取货数量 qty 
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 业务员 sale_man 
        /// </summary>
        public string sale_man { get; set; }
        /// <summary>
        /// 单号 sheet_no 
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 标识 storage_flag 
        /// </summary>
        public string storage_flag { get; set; }
        /// <summary>
        /// 取货后剩余数量 surplus_qty 
        /// </summary>
        public decimal surplus_qty { get; set; }
        /// <summary>
        /// 备注 memo 
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 主表备注
        /// </summary>
        public string master_memo { get; set; }
        /// <summary>
        ///  明细备注
        /// </summary>
        public string detail_memo
        {
            get; set;
        }

        /// <summary>
        /// Display fields for the item, filled alongside the history row rather than stored in it.
        /// </summary>
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string big_barcode { get; set; }

    }
}
