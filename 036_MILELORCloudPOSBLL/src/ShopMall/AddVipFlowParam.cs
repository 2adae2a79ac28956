using System;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// One member flow record. NewMoney is expected to be OldMoney adjusted by OperMoney, for
    /// example 100 plus a top-up of 50 gives 150, but nothing here enforces it. OperType and
    /// MoneyType are single-character codes taken from the lists below.
    /// </summary>
    public class AddVipFlowParam : BaseParam
    {
        /// <summary>
        /// 分店机构号
        /// </summary>
        public string BranchJg { get; set; }
        /// <summary>
        /// 会员流水表唯一标示
        /// </summary>
        public int FlowId { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperDate { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 操作类型   0正常,1充入,2消费,3退货,4兑入,5兑出,6积分充入,7积分兑入,8积分兑出,9积分退还,A赠送充入,B赠送退还
        /// </summary>
        public string OperType { get; set; }
        /// <summary>
        /// 操作前的余额
        /// </summary>
        public decimal OldMoney { get; set; }
        /// <summary>
        /// 操作金额
        /// </summary>
        public decimal OperMoney { get; set; }
        /// <summary>
        /// 操作后的余额
        /// </summary>
        public decimal NewMoney { get; set; }
        /// <summary>
        /// 金额类型  0现金余额,1积分余额,2赠送余额
        /// </summary>
        public string MoneyType { get; set; }
        /// <summary>
        /// 显示标志
        /// </summary>
        public string OperShow { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public string CardType { get; set; }
        /// <summary>
        /// 销售员
        /// </summary>
        public string SaleMan { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GiveAmt { get; set; }

    }
}
