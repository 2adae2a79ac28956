/*
 * Holds one settlement entry: accepted and given amounts, type, card number, memo and visa_no,
 * with no logic of its own.
 */
using System;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    // 结算
    public class SettlementModel
    {
        public decimal Accepted { get; set; }
        public string Memo { get; set; }
        public string CardNo { get; set; }
        public decimal GivePay { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// 银联单号
        /// </summary>
        public string visa_no { get; set; }
    }
}
