/*
 * Serializable record of one sale line. It references a bi_item and adds the scan counter,
 * quantity, price and amount values, plus barcode, memo and salesperson text.
 */
using System;
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>一个商品出售时的所有信息</summary>
    [Serializable]
    public class vip_copyItem
    {
        /// <summary>
        /// Binary serialization of a vip_copyItem also serializes this member, so bi_item must be
        /// serializable too or the whole object fails to serialize.
        /// </summary>
        public bi_item item { get; set; }

        /// <summary>扫描的计数器,用于区分相同商品,但是实际扫描次数不同</summary>
        public int scanShop { get; set; }

        /// <summary>添加的数量,普通商品固定为1的数量</summary>
        public decimal addNum { get; set; }

        public string barcode { get; set; }

        /// <summary>
        /// EditPrice and sale_prc are non-nullable decimals, so an unset price reads as 0 and
        /// cannot be told apart from a real zero price.
        /// </summary>
        public decimal EditPrice { get; set; }

        /// <summary>售价*数量,处理了折扣金额,新料价值金额等特殊函数方式的售价</summary>
        public decimal saleAmt { get; set; }

        /// <summary>
        /// Non-nullable int that defaults to 0 when no flow id was assigned.
        /// </summary>
        public int flowId { get; set; }

        /// <summary>备注</summary>
        public string memo { get; set; }

        public String saleMan { get; set; }


        public String saleManName { get; set; }

        /// <summary>返回商品折扣条钼</summary>
        public string zk_barcode { get; set; }

        public decimal sale_prc { get; set; }
    }
}
