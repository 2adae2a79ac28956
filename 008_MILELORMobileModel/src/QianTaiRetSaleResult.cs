using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 前台退货销售结果根实体
    /// </summary>
    public class QianTaiRetSaleResult
    {
        /// <summary>
        /// 销售单据明细 
        /// </summary>
        public List<pos_t_saleflowResult> detail { get; set; }

        /// <summary>
        /// 销售支付明细
        /// </summary>
        public List<pos_t_payflowParam> pay { get; set; }

        /// <summary>
        /// Like the other lists, this starts as null until assigned, so readers must check for null
        /// before iterating.
        /// </summary>
        public List<pos_t_bwpayflowParam> bwpay { get; set; }

        /// <summary>
        /// 退款单据
        /// </summary>

        public List<pos_t_retflowParam> retflow { get; set; }
    }



}
