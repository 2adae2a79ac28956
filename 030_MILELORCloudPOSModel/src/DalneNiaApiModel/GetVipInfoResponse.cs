namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    public class GetVipMemoResponse
    {
        public string msg { get; set; }
        public int code { get; set; }
        public VipInfoDalneNia data { get; set; }
        public bool success { get; set; }
    }

    /// <summary>
    /// can_payamt is in fen: 1250 means 12.50 yuan. chiobeansNum and score have no stated unit, so
    /// convert before comparing them with can_payamt.
    /// </summary>
    public class VipInfoDalneNia
    {
        /// <summary>
        /// 会员Id
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 可用余额
        /// </summary>
        public decimal chiobeansNum { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal score { get; set; }
        /// <summary>
        /// 虚拟号脱敏手机号（展示给用户看）
        /// </summary>
        public string desensitizeUserMobile { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string realName { get; set; }
        /// <summary>
        /// 累积小智宝数量
        /// </summary>
        public decimal cumulativeChiobeans { get; set; }
        /// <summary>
        /// 虚拟号真实手机号（回调小猪、企业使用）
        /// </summary>
        public string userMobile { get; set; }
        /// <summary>
        /// 当前会员可用余额的支付金额（单位：分）
        /// </summary>
        public decimal can_payamt { get; set; }
        /// <summary>
        /// 支付时，面值金额对应的折扣
        /// </summary>
        public decimal rate { get; set; }
    }
}
