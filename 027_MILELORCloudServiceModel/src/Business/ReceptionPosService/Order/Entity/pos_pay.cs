using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// POS收款方式资料
    /// </summary>
    public class pos_pay
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public string softid { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 明细序号
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 支付类型<see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.PayTypeEnum"/>
        /// </summary>
        public string pay_type { get; set; }
        /// <summary>
        /// 支付币种<see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.CoinTypeEnum"/>
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_no { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 销售备注
        /// </summary>
        public string pay_memo { get; set; }
        /// <summary>
        /// 第三方订单编号
        /// </summary>
        public string trade_no { get; set; }
    }
}
