/*
 * Input for storing a quantity of one item for a VIP, made up of the ids, sheet and branch text,
 * the quantity, a memo and the operator and salesperson names.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class vip_storlistParam
    {
        public int? softid { get; set; }

        public string vip_no { get; set; }

        /// <summary>
        /// Non-nullable, so an unset itemId is 0 rather than null.
        /// </summary>
        public int itemId { get; set; }

        public string sheet_no { get; set; }

        /// <summary>
        /// The date is passed as text, so its format is not checked here.
        /// </summary>
        public string oper_date { get; set; }

        public string branch_no { get; set; }

        /// <summary>
        /// Decimal with no initializer, so an omitted qty reads as 0.
        /// </summary>
        public decimal qty { get; set; }

        public string memo { get; set; }

        public String operid { get; set; }

        public String sale_man { get; set; }

        /// <summary>
        /// 批次号 (042 FrmVipGoodsIn sends it empty)
        /// </summary>
        public string pc_no { get; set; }
    }
}
