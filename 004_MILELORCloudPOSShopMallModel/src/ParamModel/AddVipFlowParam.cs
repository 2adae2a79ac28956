/*
 * Holds one VIP flow entry on top of the BaseParam fields: card, operator, date, sheet, note and
 * money values as plain settable properties with no checks. Unset strings stay null, numbers zero
 * and OperDate DateTime.MinValue.
 */
using System;

namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class AddVipFlowParam : BaseParam
    {
        public string BranchJg { set; get; }
        public int FlowId { set; get; }
        public string OperID { set; get; }
        public DateTime OperDate { set; get; }
        public string VipNo { set; get; }
        public string OperType { set; get; }
        /// <summary>
        /// The three money values are stored independently; nothing here derives NewMoney from
        /// OldMoney and OperMoney, so the caller must keep them consistent.
        /// </summary>
        public decimal OldMoney { set; get; }
        public decimal OperMoney { set; get; }
        public decimal NewMoney { set; get; }
        public string MoneyType { set; get; }
        public string OperShow { set; get; }
        public string Memo { set; get; }
        public string SheetNo { set; get; }
        public string CardType { set; get; }
        public string SaleMan { set; get; }
        public decimal GiveAmt { set; get; }
    }
}
