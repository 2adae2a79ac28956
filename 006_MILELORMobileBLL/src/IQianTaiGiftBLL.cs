namespace MILELOR.Mobile.BLL
{
    #region 使用的命名空间
    using MILELOR.Mobile.Model;
    #endregion

    /// <summary>
    /// Abstract base rather than an interface, so implementations must derive from it and override
    /// every member. Each operation takes one parameter object and returns a Result.
    /// </summary>
    public abstract class IQianTaiGiftBLL
    {
        public abstract Result GetExchangeLst(MILELOR.Mobile.Model.pos_giftParam param);
        /// <summary>
        /// Unlike the other operations, this one takes a separate key alongside its parameter
        /// object.
        /// </summary>
        public abstract Result SaveScoreExchange(MILELOR.Mobile.Model.posGiftParam param, string key);
        public abstract Result SelectVipSaleFlow(MILELOR.Mobile.Model.vipSaleFlowParam param);
        /// <summary>
        /// Takes the same parameter type as SaveScoreExchange, so both can be served from one
        /// posGiftParam.
        /// </summary>
        public abstract Result VipIntegralUse(MILELOR.Mobile.Model.posGiftParam param);

        /// <summary>
        /// 员工礼券订单流水表
        /// </summary>
        public abstract Result TgLqSale(MILELOR.Mobile.Model.TGGiftVerificationParam param);

        /// <summary>
        /// 礼券订单流水表
        /// </summary>
        public abstract Result LqSale(MILELOR.Mobile.Model.GiftVerificationParam param);
        /// <summary>
        /// 礼券订单明细表 
        /// </summary>
        public abstract Result LqUseVerify(MILELOR.Mobile.Model.GiftUseVerifyParam param);

        /// <summary>
        /// 会员查询可换礼券
        /// </summary>
        public abstract Result SelectLq(MILELOR.Mobile.Model.SelectGiftParam param);

        /// <summary>
        /// 会员查询可换礼券(新)
        /// </summary>
        public abstract Result SelectLq_new(MILELOR.Mobile.Model.SelectGiftParam param);
        /// <summary>
        /// 员工查询可使用礼券
        /// </summary>
        public abstract Result SelectTgLq(MILELOR.Mobile.Model.TGGiftVerificationParam param);

        /// <summary>
        /// 查询礼券类型
        /// </summary>
        public abstract Result SelectLqatInfo(MILELOR.Mobile.Model.SelectGiftTypeParam param);

        /// <summary>
        /// 查询可退积分
        /// </summary>
        public abstract Result GetVipJf(MILELOR.Mobile.Model.GetVipJfParam param);
    }
}
