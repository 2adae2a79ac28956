/*
 * Groups the data for one order: its flow numbers, the sale detail lines, the master record and
 * the payment lines. It is Serializable, so it can be copied as one unit.
 */
using System.Collections.Generic;
using System;

namespace MILELOR.Cloud.POS.Model.Control
{
    [Serializable]
    public class OrderModel
    {
        public string OrderFlowNo { get; set; }

        public string ExchangeFlowNo { get; set; } 

        public List<pos_detail> ListSaleFlow { get; set; } 

        public pos_master PosMaster { get; set; } 

        public List<pos_pay> ListPayFlow { get; set; }

        /// <summary>
        /// Replaces both lists with new empty ones and blanks both flow numbers. PosMaster keeps
        /// whatever value it had.
        /// </summary>
        public void Initialize() 
        {
            this.ListSaleFlow = new List<pos_detail>();
            this.ListPayFlow = new List<pos_pay>();
            this.OrderFlowNo = string.Empty;
            this.ExchangeFlowNo = string.Empty;
        }
    }
}
