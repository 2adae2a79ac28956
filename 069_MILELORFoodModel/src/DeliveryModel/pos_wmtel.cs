/*
 * Holds one delivery customer record, keyed by flow_id, with phone, address, name and memo.
 */
using System;

namespace MILELOR.Food.Model.DeliveryModel
{
    public class pos_wmtel : IParam
    {
        public Decimal flow_id { set; get; }  // 流水号
        /// <summary>
        /// Nullable here, unlike the other delivery records, but it still starts as SysParam.softId
        /// rather than null.
        /// </summary>
        public Nullable<int> softid { set; get; } = new int?(SysParam.softId);  // productId
        public string cust_tel { set; get; }  // 客户电话
        public string cust_addr { set; get; }  // 客户地址
        public string cust_name { set; get; }  // 姓氏
        public string cust_memo { set; get; }  // 备注
    }
}
